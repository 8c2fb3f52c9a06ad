/*
 * Builds settings and results with a distinct value in every part, then compares two such objects
 * part by part. Settings is found by reflection, so Fill and AssertSameSettings follow the
 * instruction's string properties without naming them. The output side names each of its ten
 * parts, so a new part must be added to both Fill and AssertSameResults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DO.Clustering;
using Xunit;

namespace DO.Clustering.Tests
{
    /// <summary>
    /// Filled settings and results for the tests, and the checks that two of them hold the same.
    /// </summary>
    static class Samples
    {
        /// <summary>The seventeen settings: every string property of the instruction.</summary>
        public static readonly PropertyInfo[] Settings = typeof(DocumentClusteringInstruction).GetProperties()
            .Where(p => p.PropertyType == typeof(string)).ToArray();

        /// <summary>Sets each setting to a value of its own: its name with a mark after it.</summary>
        public static void Fill(DocumentClusteringInstruction instruction)
        {
            // Each value starts with its property's name, so a value that ends up in another
            // property fails the comparison; the <, & and " marks are characters that XML markup
            // has to escape.
            foreach (PropertyInfo p in Settings)
                p.SetValue(instruction, p.Name + " <&\"> value");
        }

        public static void AssertSameSettings(DocumentClusteringInstruction expected, DocumentClusteringInstruction actual)
        {
            // Seventeen guards the reflected list itself: if a string property is added or
            // removed, or none is found, the loop below would still pass, so this count fails
            // instead.
            Assert.Equal(17, Settings.Length);
            // The two ids are Guids, not strings, so Settings leaves them out and they are
            // compared here.
            Assert.Equal(expected.ComponentID, actual.ComponentID);
            Assert.Equal(expected.TicketID, actual.TicketID);
            foreach (PropertyInfo p in Settings)
                Assert.Equal(p.GetValue(expected), p.GetValue(actual));
        }

        /// <summary>
        /// Fills all ten parts, with a cluster that has no docs and a doc whose term map is empty.
        /// </summary>
        public static void Fill(DocumentClusteringOutput output)
        {
            output.TaskName = "news run";
            output.ClusterLabels = new Dictionary<int, string> { { 1, "elections" }, { 2, "empty" } };
            output.ClusteredDocs = new Dictionary<int, List<int>> { { 1, new List<int> { 101, 102 } }, { 2, new List<int>() } };
            output.ClusterDiameters = new Dictionary<int, double> { { 1, 0.35 }, { 2, 0.0 } };
            // Doc 103 appears only as a distance target, with no title or term entry, so the maps
            // need not share the same keys.
            output.DocDocDistances = new Dictionary<int, Dictionary<int, double>> { { 101, new Dictionary<int, double> { { 102, 0.35 }, { 103, 0.9 } } } };
            output.AllTerms = new Dictionary<int, string> { { 7, "ballot" }, { 8, "goal" } };
            output.DocTermFreqs = new Dictionary<int, Dictionary<int, int>> { { 101, new Dictionary<int, int> { { 7, 3 }, { 8, 1 } } }, { 102, new Dictionary<int, int>() } };
            output.TermWeights = new Dictionary<int, double> { { 7, 0.6 }, { 8, 0.25 } };
            output.DocTitles = new Dictionary<int, string> { { 101, "Polls open" }, { 102, "Count goes on" } };
            output.TermTermDistances = new Dictionary<int, Dictionary<int, double>> { { 7, new Dictionary<int, double> { { 8, 0.15 } } } };
        }

        public static void AssertSameResults(DocumentClusteringOutput expected, DocumentClusteringOutput actual)
        {
            Assert.Equal(expected.ComponentID, actual.ComponentID);
            Assert.Equal(expected.TicketID, actual.TicketID);
            Assert.Equal(expected.TaskName, actual.TaskName);
            // xUnit compares these dictionaries by content, nested lists and maps included, so the
            // two objects need not share instances.
            Assert.Equal(expected.ClusterLabels, actual.ClusterLabels);
            Assert.Equal(expected.ClusteredDocs, actual.ClusteredDocs);
            Assert.Equal(expected.ClusterDiameters, actual.ClusterDiameters);
            Assert.Equal(expected.DocDocDistances, actual.DocDocDistances);
            Assert.Equal(expected.AllTerms, actual.AllTerms);
            Assert.Equal(expected.DocTermFreqs, actual.DocTermFreqs);
            Assert.Equal(expected.TermWeights, actual.TermWeights);
            Assert.Equal(expected.DocTitles, actual.DocTitles);
            Assert.Equal(expected.TermTermDistances, actual.TermTermDistances);
        }
    }
}
