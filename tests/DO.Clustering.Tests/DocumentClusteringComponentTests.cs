/*
 * Checks the defaults of a newly created step: its fixed names, settings and results of the step's
 * own types that carry the component's ComponentID, with every setting an empty string and every
 * collection empty. It also checks that the Instruction setter refuses a settings object of
 * another InstructionBase type.
 */
using System;
using System.Collections;
using System.Reflection;
using DO.Clustering;
using DO.Workflows;
using Xunit;

namespace DO.Clustering.Tests
{
    public class DocumentClusteringComponentTests
    {
        class OtherInstruction : InstructionBase
        {
            /// <summary>
            /// Both IDs are Guid.Empty because only this class's type matters to the test.
            /// </summary>
            public OtherInstruction() : base(Guid.Empty, Guid.Empty) { }
        }

        [Fact]
        public void NewComponentIsTheClusterDocStepWithEmptySettingsAndResults()
        {
            DocumentClusteringComponent component = new DocumentClusteringComponent();

            Assert.Equal("Cluster Doc", component.ComponentName);
            Assert.Equal("Cluster doc into groups based on term vector distance", component.Description);
            Assert.Equal("Icon.png", component.ComponentIconName);
            Assert.Equal("Icon.png", component.ComponentImageName);

            DocumentClusteringInstruction instruction = Assert.IsType<DocumentClusteringInstruction>(component.Instruction);
            Assert.Equal(component.ComponentID, instruction.ComponentID);
            // Each property listed in Samples.Settings must read as an empty string on a new
            // instruction.
            Assert.All(Samples.Settings, p => Assert.Equal(string.Empty, p.GetValue(instruction)));

            DocumentClusteringOutput output = Assert.IsType<DocumentClusteringOutput>(component.Output);
            Assert.Equal(component.ComponentID, output.ComponentID);
            Assert.Equal(string.Empty, output.TaskName);
            // Every public property that is neither a string nor a Guid is cast to IEnumerable and
            // must be empty, so a new property of any other non-enumerable type would make this
            // cast throw.
            foreach (PropertyInfo p in typeof(DocumentClusteringOutput).GetProperties())
            {
                if (p.PropertyType != typeof(string) && p.PropertyType != typeof(Guid))
                    Assert.Empty((IEnumerable)p.GetValue(output));
            }
        }

        [Fact]
        public void InstructionOfAnotherTypeIsRefused()
        {
            DocumentClusteringComponent component = new DocumentClusteringComponent();

            // The setter casts the value to DocumentClusteringInstruction, so any other
            // InstructionBase type ends in InvalidCastException.
            Assert.Throws<InvalidCastException>(() => component.Instruction = new OtherInstruction());
        }
    }
}
