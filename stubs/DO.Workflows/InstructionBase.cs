// Stand-in for the workflow host framework's InstructionBase: only the members that the step in
// src/ calls. It is not that framework.
using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace DO.Workflows
{
    /// <summary>
    /// Settings of one step, saved as an Instruction element that carries the step's
    /// ComponentID and TicketID.
    /// </summary>
    [DataContract]
    public abstract class InstructionBase
    {
        #region Properties
        Guid _ComponentID;
        [DataMember]
        public Guid ComponentID
        {
            get { return _ComponentID; }
            set { _ComponentID = value; }
        }

        Guid _TicketID;
        [DataMember]
        public Guid TicketID
        {
            get { return _TicketID; }
            set { _TicketID = value; }
        }
        #endregion

        protected InstructionBase(Guid componentID, Guid ticketID)
        {
            _ComponentID = componentID;
            _TicketID = ticketID;
        }

        #region Serialization
        public virtual XElement Serialize()
        {
            return new XElement("Instruction",
                                new XAttribute("ComponentID", ComponentID.ToString()),
                                new XAttribute("TicketID", TicketID.ToString()));
        }

        /// <summary>
        /// Makes a new instance of this object's own type through its parameterless constructor,
        /// with ComponentID and TicketID read back from the element.
        /// </summary>
        public virtual InstructionBase Instantiate(XElement xe)
        {
            InstructionBase instruction = (InstructionBase)Activator.CreateInstance(GetType());
            instruction.ComponentID = Guid.Parse(xe.Attribute("ComponentID").Value);
            instruction.TicketID = Guid.Parse(xe.Attribute("TicketID").Value);
            return instruction;
        }
        #endregion
    }
}
