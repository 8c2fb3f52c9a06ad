using System;
using DO.Clustering;
using Xunit;

namespace DO.Clustering.Tests
{
    public class DocumentClusteringComponentTests
    {
        [Fact]
        public void NewComponentCarriesItsNameAndComponentIDToItsInstruction()
        {
            DocumentClusteringComponent component = new DocumentClusteringComponent();

            Assert.Equal("Cluster Doc", component.ComponentName);
            DocumentClusteringInstruction instruction = Assert.IsType<DocumentClusteringInstruction>(component.Instruction);
            Assert.Equal(component.ComponentID, instruction.ComponentID);
        }
    }
}
