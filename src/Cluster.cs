/*
 * Defines data holders for clustering output: Feature pairs an id and name with a weight and
 * orders by that weight, and Cluster records a cluster's id, distance, member document ids, child
 * cluster ids and per-term weights. Cluster is a data contract, so its five marked properties are
 * what a DataContractSerializer writes and reads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DO.Clustering
{
    public class Feature : IComparable<Feature>
    {
        #region Properties
        int _FeatureID;
        public int FeatureID
        {
            get { return _FeatureID; }
            set { _FeatureID = value; }
        }

        string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        double _Weight;
        public double Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }
        #endregion

        /// <summary>
        /// Compares the other feature's weight to this one's, which reverses the usual order, so
        /// sorting puts the heaviest first: weights 0.2 and 0.7 sort as 0.7, 0.2. The other feature
        /// must not be null.
        /// </summary>
        public int CompareTo(Feature other)
        {
            return other.Weight.CompareTo(Weight);
        }
    }

    [DataContract]
    public class Cluster
    {
        #region Properties
        int _ClusterID;
        [DataMember]
        public int ClusterID
        {
            get { return _ClusterID; }
            set { _ClusterID = value; }
        }
        double _Distance;
        [DataMember]
        public double Distance
        {
            get { return _Distance; }
            set { _Distance = value; }
        }
        List<int> _DocIDs;
        [DataMember]
        public List<int> DocIDs
        {
            get { return _DocIDs; }
            set { _DocIDs = value; }
        }
        List<int> _ChildClusterIDs;
        [DataMember]
        public List<int> ChildClusterIDs
        {
            get { return _ChildClusterIDs; }
            set { _ChildClusterIDs = value; }
        }

        Dictionary<int, double> _SupportiveTermWeights;
        [DataMember]
        public Dictionary<int, double> SupportiveTermWeights
        {
            get { return _SupportiveTermWeights; }
            set { _SupportiveTermWeights = value; }
        }
        #endregion

        /// <summary>
        /// Starts with a distance of 1.0 and empty, non-null collections, so callers can add
        /// document ids, child ids and term weights without creating the collections first.
        /// </summary>
        public Cluster()
        {
            _ClusterID = 0;
            _Distance = 1.0;
            _DocIDs = new List<int>();
            _ChildClusterIDs = new List<int>();
            _SupportiveTermWeights = new Dictionary<int, double>();
        }
    }
}
