/*
 * Checks that the step's settings, its results and a single Cluster keep their values after a
 * DataContractSerializer round trip. The settings and results are taken from a new component and
 * filled by Samples, while the Cluster is built here with known numbers so each field can be
 * compared one by one.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using DO.Clustering;
using Xunit;

namespace DO.Clustering.Tests
{
    public class DataContractTests
    {
        static T RoundTrip<T>(T value)
        {
            // A serializer is made for the static type T, so the round trip reads back an object
            // of that same type.
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // Rewinds the stream after writing; without this, ReadObject would start at the
                // end of the stream and find nothing to read.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void SettingsResultsAndClustersKeepTheirValues()
        {
            DocumentClusteringComponent component = new DocumentClusteringComponent();
            DocumentClusteringInstruction instruction = (DocumentClusteringInstruction)component.Instruction;
            Samples.Fill(instruction);
            DocumentClusteringOutput output = (DocumentClusteringOutput)component.Output;
            Samples.Fill(output);
            Cluster cluster = new Cluster { ClusterID = 3, Distance = 0.4 };
            cluster.DocIDs.AddRange(new[] { 101, 102 });
            cluster.ChildClusterIDs.AddRange(new[] { 1, 2 });
            // Term ID 7 maps to a weight of 0.6, so the dictionary comparison below has one entry
            // to check.
            cluster.SupportiveTermWeights.Add(7, 0.6);

            Samples.AssertSameSettings(instruction, RoundTrip(instruction));
            Samples.AssertSameResults(output, RoundTrip(output));
            Cluster restored = RoundTrip(cluster);
            Assert.Equal(3, restored.ClusterID);
            Assert.Equal(0.4, restored.Distance);
            Assert.Equal(cluster.DocIDs, restored.DocIDs);
            Assert.Equal(cluster.ChildClusterIDs, restored.ChildClusterIDs);
            Assert.Equal(cluster.SupportiveTermWeights, restored.SupportiveTermWeights);
        }
    }
}
