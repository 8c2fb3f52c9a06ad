/*
 * Checks that sorting a list of Feature objects orders them by Weight from heaviest to lightest,
 * so 0.2, 0.9 and 0.5 come out as 0.9, 0.5 and 0.2.
 */
using System.Collections.Generic;
using System.Linq;
using DO.Clustering;
using Xunit;

namespace DO.Clustering.Tests
{
    public class FeatureTests
    {
        [Fact]
        public void SortingPutsTheHeaviestTermFirst()
        {
            List<Feature> features = new List<Feature>
            {
                new Feature { Name = "a", Weight = 0.2 },
                new Feature { Name = "b", Weight = 0.9 },
                new Feature { Name = "c", Weight = 0.5 }
            };

            // List.Sort here uses Feature's own comparison, since no comparer is passed in.
            features.Sort();

            Assert.Equal(new[] { 0.9, 0.5, 0.2 }, features.Select(f => f.Weight));
        }
    }
}
