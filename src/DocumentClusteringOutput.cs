/*
 * Holds the results of a document clustering task (term vocabulary, per-document term counts, term
 * weights, document and term distance tables, cluster labels, cluster members and diameters, and
 * document titles) and converts them to and from XML. Serialize starts from the base element and
 * appends one child section per non-empty collection. Instantiate reads the same section and
 * element names back into the instance obtained from the base, so the names used in the two
 * methods must stay in step. A missing section reads back as an empty collection, and Serialize
 * uses exactly that to leave out empty or null collections. The properties also carry DataMember
 * attributes, so data contract serialization sees the same state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Runtime.Serialization;

using DO.Workflows;

namespace DO.Clustering
{
    /// <summary>
    /// Data contract serialization of the properties and the XML form built by Serialize and
    /// Instantiate describe the same state. A new collection therefore has to be added to the
    /// properties, both constructors and both methods before it round-trips both ways.
    /// </summary>
    [DataContract]
    public class DocumentClusteringOutput : ResultBase
    {
        #region Private Members

        private string taskName;

        private Dictionary<int, string> allTerms;
        /// <summary>
        /// Keyed by document ID, then by term ID, holding how many times that term occurs in that
        /// document.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> docTermFreqs;
        /// <summary>
        /// Keyed by the source document ID, then by the target document ID, holding their distance.
        /// Serialize writes it flat, one element per pair, rather than nested.
        /// </summary>
        private Dictionary<int, Dictionary<int, double>> docDocDistances;
        private Dictionary<int, double> termWeights;
        private Dictionary<int, string> clusterLabels;
        /// <summary>
        /// Maps a cluster ID to the IDs of its member documents, kept in list order.
        /// </summary>
        private Dictionary<int, List<int>> clusteredDocs;
        private Dictionary<int, double> clusterDiameters;

        private Dictionary<int, string> docTitles;
        /// <summary>
        /// Keyed by one term ID, then another, holding their distance. Unlike docDocDistances it is
        /// written nested, with one Term1 element per outer key.
        /// </summary>
        private Dictionary<int, Dictionary<int, double>> termTermDistances;

        #endregion
        #region Public Properties

        [DataMember]
        public string TaskName
        {
            get { return taskName; }
            set { taskName = value; }
        }
        [DataMember]
        public Dictionary<int, string> DocTitles
        {
            get { return docTitles; }
            set { docTitles = value; }
        }
        [DataMember]
        public Dictionary<int, string> ClusterLabels
        {
            get { return clusterLabels; }
            set { clusterLabels = value; }
        }
        [DataMember]
        public Dictionary<int, List<int>> ClusteredDocs
        {
            get { return clusteredDocs; }
            set { clusteredDocs = value; }
        }
        [DataMember]
        public Dictionary<int, double> ClusterDiameters
        {
            get { return clusterDiameters; }
            set { clusterDiameters = value; }
        }
        [DataMember]
        public Dictionary<int, Dictionary<int, double>> DocDocDistances
        {
            get { return docDocDistances; }
            set { docDocDistances = value; }
        }
        [DataMember]
        public Dictionary<int, string> AllTerms
        {
            get { return allTerms; }
            set { allTerms = value; }
        }
        [DataMember]
        public Dictionary<int, Dictionary<int, int>> DocTermFreqs
        {
            get { return docTermFreqs; }
            set { docTermFreqs = value; }
        }
        [DataMember]
        public Dictionary<int, double> TermWeights
        {
            get { return termWeights; }
            set { termWeights = value; }
        }
        [DataMember]
        public Dictionary<int, Dictionary<int, double>> TermTermDistances
        {
            get { return termTermDistances; }
            set { termTermDistances = value; }
        }
        
        #endregion
        #region Public Methods

        /// <summary>
        /// Gives every collection an empty, non-null instance and TaskName an empty string.
        /// Serialize can then write the TaskName attribute, and the collections can be filled with
        /// Add without null checks.
        /// </summary>
        public DocumentClusteringOutput()
            : base(Guid.Empty, Guid.Empty)
		{
            this.TaskName = String.Empty;

            this.ClusterLabels = new Dictionary<int, string>();
            this.ClusteredDocs = new Dictionary<int, List<int>>();
            this.ClusterDiameters = new Dictionary<int, double>();

            this.DocDocDistances = new Dictionary<int, Dictionary<int, double>>();
            this.AllTerms = new Dictionary<int, string>();
            this.DocTermFreqs = new Dictionary<int, Dictionary<int, int>>();
            this.TermWeights = new Dictionary<int, double>();

            this.DocTitles = new Dictionary<int, string>();
            this.TermTermDistances = new Dictionary<int, Dictionary<int, double>>();
		}
        /// <summary>
        /// Stores the given references directly, so later changes to the caller's dictionaries show
        /// up in this object and the reverse. Null collection arguments are accepted here, and
        /// Serialize leaves them out.
        /// </summary>
        public DocumentClusteringOutput(Guid componentID,
                                        Guid ticketID,
                                        string taskName,
                                        Dictionary<int, string> clusterLabels,
                                        Dictionary<int, List<int>> clusteredDocs,
                                        Dictionary<int, double> clusterDiamters,
                                        Dictionary<int, Dictionary<int, double>> docDocDistances,
                                        Dictionary<int, string> allTerms, 
                                        Dictionary<int, Dictionary<int, int>> docTermFreqs,
                                        Dictionary<int, double> termWeights,
                                        Dictionary<int, string> docTitles,
                                        Dictionary<int, Dictionary<int, double>> termTermDistances)
            : base(componentID, ticketID)
		{
            this.TaskName = taskName;

            this.ClusterLabels = clusterLabels;
            this.ClusteredDocs = clusteredDocs;
            this.ClusterDiameters = clusterDiamters;

            this.DocDocDistances = docDocDistances;
            this.AllTerms = allTerms;
            this.DocTermFreqs = docTermFreqs;
            this.TermWeights = termWeights;

            this.DocTitles = docTitles;
            this.TermTermDistances = termTermDistances;
		}
        
        /// <summary>
        /// Builds on the base element and adds the TaskName attribute plus up to nine child
        /// sections in a fixed order. Each section is written only when its collection is non-null
        /// and has at least one entry, and entries follow the dictionary's enumeration order.
        /// Numbers are written with ToString, which uses the current culture, as do the
        /// double.Parse calls in Instantiate.
        /// </summary>
        public override XElement Serialize()
        {
            XElement xml = base.Serialize();

            // XAttribute rejects a null value, so TaskName must be non-null here. Instantiate also
            // reads this attribute unconditionally.
            xml.Add(new XAttribute("TaskName", this.TaskName));

            if (this.ClusterLabels != null && this.ClusterLabels.Count > 0)
            {
                XElement xeClusterLabels = new XElement("ClusterLabels");
                xml.Add(xeClusterLabels);

                // Keys are written as decimal strings and labels as given; XAttribute escapes any
                // XML-special characters in the label text.
                foreach (int key in this.ClusterLabels.Keys)
                {
                    xeClusterLabels.Add(new XElement("ClusterLabel",
                                                new XAttribute("ClusterID", key.ToString()),
                                                new XAttribute("Label", this.ClusterLabels[key])));
                }
            }

            if (this.ClusteredDocs != null && this.ClusteredDocs.Count > 0)
            {
                XElement xeClusteredDocs = new XElement("ClusteredDocs");
                xml.Add(xeClusteredDocs);

                foreach (int key in this.ClusteredDocs.Keys)
                {
                    // Writes one ClusteredDoc element per cluster, with a Doc child per member. A
                    // cluster whose list is empty still gets an element, so it reads back as an
                    // empty list rather than disappearing.
                    XElement xeClusteredDocSetPerClusterID = new XElement("ClusteredDoc",
                                                                new XAttribute("ClusterID", key.ToString()));
                    xeClusteredDocs.Add(xeClusteredDocSetPerClusterID);

                    foreach (int docID in this.ClusteredDocs[key])
                    {
                        xeClusteredDocSetPerClusterID.Add(new XElement("Doc",
                                                                    new XAttribute("DocID", docID.ToString())));
                    }
                }
            }

            if (this.ClusterDiameters != null && this.ClusterDiameters.Count > 0)
            {
                XElement xeClusterDiameters = new XElement("ClusterDiameters");
                xml.Add(xeClusterDiameters);

                foreach(int clusterID in this.ClusterDiameters.Keys)
                {
                    xeClusterDiameters.Add(new XElement("ClusterDiameter",
                                                                new XAttribute("ClusterID", clusterID.ToString()),
                                                                new XAttribute("Diameter", this.ClusterDiameters[clusterID].ToString())));
                }
            }

            if (this.DocDocDistances != null && this.DocDocDistances.Count > 0)
            {
                XElement xeDocDistances = new XElement("DocDocDistances");
                xml.Add(xeDocDistances);

                foreach (int docID_i in this.DocDocDistances.Keys)
                {
                    foreach (int docID_j in this.DocDocDistances[docID_i].Keys)
                    {
                        xeDocDistances.Add(new XElement("DocDocDistance",
                                                                    new XAttribute("FromDocID", docID_i.ToString()),
                                                                    new XAttribute("ToDocID", docID_j.ToString()),
                                                                    new XAttribute("Distance", this.DocDocDistances[docID_i][docID_j].ToString())));
                    }
                }
            }

            if (this.AllTerms != null && this.AllTerms.Count > 0)
            {
                XElement xeAllTerms = new XElement("AllTerms");
                xml.Add(xeAllTerms);

                foreach (int key in this.AllTerms.Keys)
                {
                    xeAllTerms.Add(new XElement("Term",
                                                new XAttribute("TermID", key.ToString()),
                                                new XAttribute("Phrase", this.AllTerms[key])));
                }
            }

            if (this.DocTermFreqs != null && this.DocTermFreqs.Count > 0)
            {
                // The section is named DocTerms and its children Doc, not after the property;
                // Instantiate looks for these exact names.
                XElement xeDocFreqs = new XElement("DocTerms");
                xml.Add(xeDocFreqs);

                foreach (int docID in this.DocTermFreqs.Keys)
                {
                    XElement xeDocTerms = new XElement("Doc",
                                                    new XAttribute("DocID", docID.ToString()));
                    xeDocFreqs.Add(xeDocTerms);

                    foreach (int termID in this.DocTermFreqs[docID].Keys)
                    {
                        xeDocTerms.Add(new XElement("DocTerm",
                                                    new XAttribute("TermID", termID),
                                                    new XAttribute("TermFreq", this.DocTermFreqs[docID][termID].ToString())));
                    }
                }
                
            }

            if (this.TermWeights != null && this.TermWeights.Count > 0)
            {
                XElement xeTermWeights = new XElement("TermWeights");
                xml.Add(xeTermWeights);

                foreach (int termID in this.TermWeights.Keys)
                {
                    xeTermWeights.Add(new XElement("TermWeight",
                                                new XAttribute("TermID", termID.ToString()),
                                                new XAttribute("Weight", this.TermWeights[termID].ToString())));
                }
            }

            if (this.DocTitles != null && this.DocTitles.Count > 0)
            {
                // The section is named Titles while the property is DocTitles, and Instantiate
                // reads Titles.
                XElement xeTitles = new XElement("Titles");
                xml.Add(xeTitles);

                foreach (int key in this.DocTitles.Keys)
                {
                    xeTitles.Add(new XElement("Title",
                                                new XAttribute("DocID", key.ToString()),
                                                new XAttribute("Title", this.DocTitles[key])));
                }
            }

            if (this.TermTermDistances != null && this.TermTermDistances.Count > 0)
            {
                // Written nested: one Term1 element per outer term ID, with a Term2 child per
                // inner entry. An outer key with an empty inner dictionary therefore survives the
                // round trip as an empty dictionary.
                XElement xeTermDistances = new XElement("TermDistances");
                xml.Add(xeTermDistances);

                foreach (int termID_i in this.TermTermDistances.Keys)
                {
                    XElement xeTerm1 = new XElement("Term1",
                                                 new XAttribute("TermID", termID_i.ToString()));
                    xeTermDistances.Add(xeTerm1);

                    foreach (int termID_j in this.TermTermDistances[termID_i].Keys)
                    {
                        xeTerm1.Add(new XElement("Term2",
                                                    new XAttribute("TermID", termID_j.ToString()),
                                                    new XAttribute("Distance", this.TermTermDistances[termID_i][termID_j].ToString())));
                    }
                }
            }

            return xml;
        }

        /// <summary>
        /// Takes the instance built by base.Instantiate, casts it to this type and fills its
        /// collections with Add, so those collections must already be non-null on that instance; a
        /// failed cast throws InvalidCastException. Sections missing from xe yield no elements and
        /// add nothing. A missing attribute throws NullReferenceException on .Value, a malformed
        /// number throws FormatException, and a repeated key throws ArgumentException from
        /// Dictionary.Add.
        /// </summary>
        public override ResultBase Instantiate(XElement xe)
        {
            DocumentClusteringOutput output = (DocumentClusteringOutput)base.Instantiate(xe);
            output.TaskName = xe.Attribute("TaskName").Value;

            // Elements on an empty sequence yields nothing, so an absent ClusterLabels section,
            // which is how Serialize leaves out an empty collection, simply adds no labels.
            foreach (XElement xeClusterLabel in xe.Elements("ClusterLabels").Elements("ClusterLabel"))
            {
                int clusterID = int.Parse(xeClusterLabel.Attribute("ClusterID").Value);
                string label = xeClusterLabel.Attribute("Label").Value;
                output.ClusterLabels.Add(clusterID, label);
            }

            // Each document ID list is rebuilt in element order, which is the order Serialize
            // enumerated the list in.
            foreach (XElement xeClusteredDoc in xe.Elements("ClusteredDocs").Elements("ClusteredDoc"))
            {
                int clusterID = int.Parse(xeClusteredDoc.Attribute("ClusterID").Value);

                List<int> docIDs = new List<int>();
                foreach (XElement xeDoc in xeClusteredDoc.Elements("Doc"))
                {
                    int docID = int.Parse(xeDoc.Attribute("DocID").Value);
                    docIDs.Add(docID);
                }
                output.ClusteredDocs.Add(clusterID, docIDs);
            }

            foreach (XElement xeClusterDiameter in xe.Elements("ClusterDiameters").Elements("ClusterDiameter"))
            {
                int clusterID = int.Parse(xeClusterDiameter.Attribute("ClusterID").Value);
                // Parsed with the current culture, as ToString was used in Serialize, so values
                // read back unchanged in format when both run under the same culture.
                double diameter = double.Parse(xeClusterDiameter.Attribute("Diameter").Value);
                output.ClusterDiameters.Add(clusterID, diameter);
            }

            foreach (XElement xeDocDistance in xe.Elements("DocDocDistances").Elements("DocDocDistance"))
            {
                int docID_i = int.Parse(xeDocDistance.Attribute("FromDocID").Value);
                int docID_j = int.Parse(xeDocDistance.Attribute("ToDocID").Value);
                double dist = double.Parse(xeDocDistance.Attribute("Distance").Value);

                // Regroups the flat pairs by FromDocID. The first pair for a document creates its
                // inner dictionary and later pairs add to it: (1,2,0.5) then (1,3,0.7) gives
                // {1:{2:0.5, 3:0.7}}. A repeated From/To pair throws on Add.
                if (output.DocDocDistances.ContainsKey(docID_i))
                {
                    output.DocDocDistances[docID_i].Add(docID_j, dist);
                }
                else
                {
                    Dictionary<int, double> dic = new Dictionary<int, double>();
                    dic.Add(docID_j, dist);
                    output.DocDocDistances.Add(docID_i, dic);
                }
            }

            foreach(XElement xeTerm in xe.Elements("AllTerms").Elements("Term"))
            {
                int termID = int.Parse(xeTerm.Attribute("TermID").Value);
                string phrase = xeTerm.Attribute("Phrase").Value;
                output.AllTerms.Add(termID, phrase);
            }

            foreach (XElement xeDoc in xe.Elements("DocTerms").Elements("Doc"))
            {
                int docID = int.Parse(xeDoc.Attribute("DocID").Value);

                // A fresh inner dictionary per Doc element, so a Doc with no DocTerm children
                // reads back as an empty entry. Two Doc elements with the same DocID throw on the
                // outer Add.
                Dictionary<int, int> dic = new Dictionary<int, int>();
                foreach (XElement xeTerm in xeDoc.Elements("DocTerm"))
                {
                    int termID = int.Parse(xeTerm.Attribute("TermID").Value);
                    int count = int.Parse(xeTerm.Attribute("TermFreq").Value);
                    dic.Add(termID, count);
                }

                output.DocTermFreqs.Add(docID, dic);
            }

            foreach(XElement xeTermWeight in xe.Elements("TermWeights").Elements("TermWeight"))
            {
                int termID = int.Parse(xeTermWeight.Attribute("TermID").Value);
                double weight = double.Parse(xeTermWeight.Attribute("Weight").Value);
                output.TermWeights.Add(termID, weight);
            }

            foreach (XElement xeTitle in xe.Elements("Titles").Elements("Title"))
            {
                int docID = int.Parse(xeTitle.Attribute("DocID").Value);
                string title = xeTitle.Attribute("Title").Value;
                output.DocTitles.Add(docID, title);
            }

            foreach (XElement xeTerm1 in xe.Elements("TermDistances").Elements("Term1"))
            {
                int termID_i = int.Parse(xeTerm1.Attribute("TermID").Value);

                // Built the same way as the document term counts: one inner dictionary per Term1
                // element, added to the outer dictionary only after all its Term2 children have
                // been read.
                Dictionary<int, double> dic = new Dictionary<int, double>();
                foreach (XElement xeTerm2 in xeTerm1.Elements("Term2"))
                {
                    int termID_j = int.Parse(xeTerm2.Attribute("TermID").Value);
                    double dist = double.Parse(xeTerm2.Attribute("Distance").Value);
                    dic.Add(termID_j, dist);
                }
                
                output.TermTermDistances.Add(termID_i, dic);
            }

            return output;
        }
        #endregion
    }
}
