 
/*
 * Holds one feature's ID, name, count and weight as plain get/set properties with no checks, so
 * null names or negative counts are stored as given.
 */
namespace DO.Clustering
{
    public class FeatureFreq
    {
        int _featureID;
        string _name;
        int _count;
        /// <summary>
        /// Weight is set on its own, and nothing here computes it from the count.
        /// </summary>
        double _weight;
 
        public int FeatureID
        {
            get
            {
                return _featureID;
            }
            set
            {
                _featureID = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }
        public double Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
            }
        }
    }
}
