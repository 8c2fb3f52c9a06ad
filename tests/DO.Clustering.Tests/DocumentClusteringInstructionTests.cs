/*
 * Saves the step's settings to XML with Serialize and reads them back through Instantiate on the
 * component's current instruction. A second test shows that each setting's attribute must be
 * present, because reading an element without DataField throws.
 */
using System;
using System.Xml.Linq;
using DO.Clustering;
using Xunit;

namespace DO.Clustering.Tests
{
    public class DocumentClusteringInstructionTests
    {
        [Fact]
        public void SettingsSavedToXmlAreRestored()
        {
            DocumentClusteringComponent component = new DocumentClusteringComponent();
            DocumentClusteringInstruction instruction = (DocumentClusteringInstruction)component.Instruction;
            Samples.Fill(instruction);

            XElement xml = component.Instruction.Serialize();
            // Instantiate builds a new object of the current instruction's type, so the restored
            // value must be a DocumentClusteringInstruction.
            DocumentClusteringInstruction restored = Assert.IsType<DocumentClusteringInstruction>(component.Instruction.Instantiate(xml));

            Samples.AssertSameSettings(instruction, restored);
        }

        [Fact]
        public void SavedSettingsMissingOneSettingCannotBeRestored()
        {
            DocumentClusteringComponent component = new DocumentClusteringComponent();
            XElement xml = component.Instruction.Serialize();
            // Removing a single setting attribute is enough to make restoring fail.
            xml.Attribute("DataField").Remove();

            Assert.Throws<NullReferenceException>(() => component.Instruction.Instantiate(xml));
        }
    }
}
