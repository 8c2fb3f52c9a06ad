// Stand-in for the workflow host framework's WorkflowComponentBase: only the members that the
// step in src/ calls. It is not that framework.
using System;

namespace DO.Workflows
{
    /// <summary>
    /// A step that the workflow host loads: its identity, the names it is shown under, and its
    /// settings and results.
    /// </summary>
    public abstract class WorkflowComponentBase
    {
        #region Properties
        Guid _ComponentID;
        public Guid ComponentID
        {
            get { return _ComponentID; }
            set { _ComponentID = value; }
        }

        string _ComponentName;
        public string ComponentName
        {
            get { return _ComponentName; }
            set { _ComponentName = value; }
        }

        string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        string _ComponentIconName;
        public string ComponentIconName
        {
            get { return _ComponentIconName; }
            set { _ComponentIconName = value; }
        }

        string _ComponentImageName;
        public string ComponentImageName
        {
            get { return _ComponentImageName; }
            set { _ComponentImageName = value; }
        }

        public abstract InstructionBase Instruction { get; set; }

        public abstract ResultBase Output { get; set; }
        #endregion

        /// <summary>
        /// Every new component gets a new Guid, which the step hands to its settings and results.
        /// </summary>
        protected WorkflowComponentBase()
        {
            _ComponentID = Guid.NewGuid();
        }
    }
}
