/*
 * Defines a clustering workflow component that sets its name, description and icon on the base
 * class and starts with empty default instruction and output objects. Overridden Instruction and
 * Output properties expose those typed objects, and their setters cast incoming values back to the
 * clustering types.
 */
using System;
using System.Collections.Generic;
 
using DO.Workflows;
 
namespace DO.Clustering
{
    public class DocumentClusteringComponent : WorkflowComponentBase
    {
        private DocumentClusteringInstruction _Instruction;
        private DocumentClusteringOutput _Output;
        public DocumentClusteringComponent()
            : base()
        {
            base.ComponentName = "Cluster Doc";
            base.Description = "Cluster doc into groups based on term vector distance";
            base.ComponentIconName = "Icon.png";
            base.ComponentImageName = "Icon.png";
 
            // Both defaults get this component's ID and a fresh Guid each, and every text setting
            // and result collection starts empty until a caller assigns real ones.
            _Instruction = new DocumentClusteringInstruction(base.ComponentID, Guid.NewGuid(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            _Output = new DocumentClusteringOutput(base.ComponentID, Guid.NewGuid(), string.Empty, new Dictionary<int, string>(), new Dictionary<int, List<int>>(), new Dictionary<int, double>(), new Dictionary<int, Dictionary<int, double>>(), new Dictionary<int, string>(), new Dictionary<int, Dictionary<int, int>>(), new Dictionary<int, double>(), new Dictionary<int, string>(), new Dictionary<int, Dictionary<int, double>>());
        }
        public override InstructionBase Instruction
        {
            get { return _Instruction; }
            // Assigning any other InstructionBase subtype makes this cast throw
            // InvalidCastException, while null passes the cast and is stored.
            set { _Instruction = (DocumentClusteringInstruction)value; }
        }
 
        public override ResultBase Output
        {
            get { return _Output; }
            // Like the Instruction setter, this cast throws InvalidCastException for any other
            // ResultBase subtype, and null is stored as is.
            set { _Output = (DocumentClusteringOutput)value; }
        }
    }
}
