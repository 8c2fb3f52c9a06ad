/*
 * Checks how the step's results are saved to XML and read back: a full round trip, null
 * collections, a repeated cluster ID, and a term distance saved while the current culture uses a
 * comma as its decimal separator.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Xml.Linq;
using DO.Clustering;
using Xunit;

namespace DO.Clustering.Tests
{
    public class DocumentClusteringOutputTests
    {
        [Fact]
        public void ResultsSavedToXmlAreRestored()
        {
            DocumentClusteringComponent component = new DocumentClusteringComponent();
            DocumentClusteringOutput output = (DocumentClusteringOutput)component.Output;
            Samples.Fill(output);

            XElement xml = component.Output.Serialize();
            DocumentClusteringOutput restored = Assert.IsType<DocumentClusteringOutput>(component.Output.Instantiate(xml));

            Samples.AssertSameResults(output, restored);
        }

        [Fact]
        public void NullDictionariesSaveNoSectionsAndReadBackEmpty()
        {
            // After the IDs and the task name, every remaining argument is null.
            DocumentClusteringOutput output = new DocumentClusteringOutput(Guid.NewGuid(), Guid.NewGuid(), "run", null, null, null, null, null, null, null, null, null);

            XElement xml = output.Serialize();
            // Null collections write no child sections, so the element has only its attributes.
            Assert.Empty(xml.Elements());
            DocumentClusteringOutput restored = (DocumentClusteringOutput)output.Instantiate(xml);

            // The expected value is a parameterless-constructed output with the same IDs and task
            // name, so each missing section must read back as an empty collection rather than
            // null.
            Samples.AssertSameResults(new DocumentClusteringOutput { ComponentID = output.ComponentID, TicketID = output.TicketID, TaskName = "run" }, restored);
        }

        [Fact]
        public void RepeatedClusterIDCannotBeRestored()
        {
            DocumentClusteringComponent component = new DocumentClusteringComponent();
            XElement xml = component.Output.Serialize();
            // Two ClusterLabel entries share ClusterID 1, so adding the second to a dictionary
            // keyed by cluster ID fails.
            xml.Add(new XElement("ClusterLabels",
                                 new XElement("ClusterLabel", new XAttribute("ClusterID", "1"), new XAttribute("Label", "a")),
                                 new XElement("ClusterLabel", new XAttribute("ClusterID", "1"), new XAttribute("Label", "b"))));

            Assert.Throws<ArgumentException>(() => component.Output.Instantiate(xml));
        }

        [Fact]
        public void TermDistanceIsRestoredUnderCommaDecimalCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // With de-DE the current culture writes 0.5 as "0,5", so this test shows that the
            // distance survives saving and reading back under such a culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                DocumentClusteringComponent component = new DocumentClusteringComponent();
                ((DocumentClusteringOutput)component.Output).TermTermDistances.Add(7, new Dictionary<int, double> { { 8, 0.5 } });

                DocumentClusteringOutput restored = (DocumentClusteringOutput)component.Output.Instantiate(component.Output.Serialize());

                Assert.Equal(0.5, restored.TermTermDistances[7][8]);
            }
            finally
            {
                // Puts the earlier culture back even if an assertion fails, so later tests on this
                // thread are not affected.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
