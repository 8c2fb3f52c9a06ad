/*
 * Carries the settings for one document clustering run and moves them through the workflow as XML.
 * The settings name a source connection and query with its id and title columns, a term table and
 * a document-term mapping table with their column names, and an output database, result table and
 * columns for the task name and data. Serialize adds each setting as an attribute on the element
 * built by the base class, and Instantiate reads the same attributes back, so the attribute names
 * in the two methods must stay in step.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Linq;
using DO.Workflows;

namespace DO.Clustering
{
    [DataContract]
    public class DocumentClusteringInstruction : InstructionBase
    {
        /// <summary>
        /// Each string setting is exposed as a data-member property over one of these private
        /// fields, so it is carried both by data-contract serialization and by the XML attribute
        /// form below.
        /// </summary>
        string _TaskName;
        string _ConnStr;
        string _SQL;
        string _DocIDFieldFromSQL;
        string _DocTitleFieldFromSQL;
        string _TermDB;
        string _TermTable;
        string _MappingTable;
        string _TermIDFieldInTermTable;
        string _PhraseFieldInTermTable;
        string _TermIDFieldInMappingTable;
        string _DocIDFieldInMappingTable;
        string _TermFreqFieldInMappingTable;
        string _OutputDB;
        string _ResultTable;
        string _TaskNameField;
        string _DataField;

        [DataMember]
        public string TaskName { get { return _TaskName; } set { _TaskName = value; } }

        [DataMember]
        public string ConnStr { get { return _ConnStr; } set { _ConnStr = value; } }

        [DataMember]
        public string SQL { get { return _SQL; } set { _SQL = value; } }
        
        [DataMember]
        public string DocIDFieldFromSQL { get { return _DocIDFieldFromSQL; } set { _DocIDFieldFromSQL = value; } }

        [DataMember]
        public string DocTitleFieldFromSQL { get { return _DocTitleFieldFromSQL; } set { _DocTitleFieldFromSQL = value; } }

        [DataMember]
        public string TermDB { get { return _TermDB; } set { _TermDB = value; } }
        
        [DataMember]
        public string TermTable { get { return _TermTable; } set { _TermTable = value; } }
        
        [DataMember]
        public string MappingTable { get { return _MappingTable; } set { _MappingTable = value; } }
 
        [DataMember]
        public string TermIDFieldInTermTable { get { return _TermIDFieldInTermTable; } set { _TermIDFieldInTermTable = value; } }
        
        [DataMember]
        public string PhraseFieldInTermTable { get { return _PhraseFieldInTermTable; } set { _PhraseFieldInTermTable = value; } }
       
        [DataMember]
        public string TermIDFieldInMappingTable { get { return _TermIDFieldInMappingTable; } set { _TermIDFieldInMappingTable = value; } }
        
        [DataMember]
        public string DocIDFieldInMappingTable { get { return _DocIDFieldInMappingTable; } set { _DocIDFieldInMappingTable = value; } }

        [DataMember]
        public string TermFreqFieldInMappingTable { get { return _TermFreqFieldInMappingTable; } set { _TermFreqFieldInMappingTable = value; } }

        [DataMember]
        public string OutputDB { get { return _OutputDB; } set { _OutputDB = value; } }

        [DataMember]
        public string ResultTable { get { return _ResultTable; } set { _ResultTable = value; } }

        [DataMember]
        public string TaskNameField { get { return _TaskNameField; } set { _TaskNameField = value; } }

        [DataMember]
        public string DataField { get { return _DataField; } set { _DataField = value; } }

        /// <summary>
        /// Builds an instruction with both base Guids empty and every setting set to an empty
        /// string rather than null; Serialize depends on that, because an XAttribute cannot be
        /// created with a null value.
        /// </summary>
        public DocumentClusteringInstruction()
            : base(Guid.Empty, Guid.Empty)
        {
            TaskName = string.Empty;
            ConnStr=string.Empty;
            SQL=string.Empty;
            DocIDFieldFromSQL = string.Empty;
            DocTitleFieldFromSQL = string.Empty;
            TermDB = string.Empty;
            TermTable = string.Empty;
            MappingTable = string.Empty;
            TermIDFieldInTermTable = string.Empty;
            TermIDFieldInMappingTable = string.Empty;
            PhraseFieldInTermTable = string.Empty;
            DocIDFieldInMappingTable = string.Empty;
            TermFreqFieldInMappingTable = string.Empty;
            OutputDB = string.Empty;
            ResultTable = string.Empty;
            TaskNameField = string.Empty;
            DataField = string.Empty;
        }

        /// <summary>
        /// Takes the two base Guids and then the seventeen settings as positional strings; because
        /// every setting is a string, passing two in the wrong order still compiles and silently
        /// swaps them. Some parameter names differ from their properties: docIDFromSrc fills
        /// DocIDFieldFromSQL, taskField fills TaskNameField and resultDataField fills DataField.
        /// </summary>
        public DocumentClusteringInstruction(Guid componentID,
            Guid ticketID,
            string taskName,
            string connStr,
            string sql,
            string docIDFromSrc,
            string docTitleFieldFromSQL,
            string termDB,
            string termTable,
            string mappingTable,
            string termIDFieldInTermTable,
            string phraseFieldInTermTable,
            string termIDFieldInMappingTable,
            string docIDFieldInMappingTable,
            string termFreqFieldInMappingTable,
            string outputDB,
            string resultTable,
            string taskField,
            string resultDataField)
            : base(componentID, ticketID)
        {
            // Values are stored as given; nothing here checks for null or empty, so a null
            // argument only surfaces later, when Serialize builds its attribute.
            TaskName = taskName;
            ConnStr = connStr;
            SQL = sql;
            DocIDFieldFromSQL = docIDFromSrc;
            DocTitleFieldFromSQL = docTitleFieldFromSQL;
            TermDB = termDB;
            TermTable = termTable;
            MappingTable = mappingTable;
            TermIDFieldInTermTable = termIDFieldInTermTable;
            PhraseFieldInTermTable = phraseFieldInTermTable;
            TermIDFieldInMappingTable = termIDFieldInMappingTable;
            DocIDFieldInMappingTable = docIDFieldInMappingTable;
            TermFreqFieldInMappingTable = termFreqFieldInMappingTable;
            OutputDB = outputDB;
            ResultTable = resultTable;
            TaskNameField = taskField;
            DataField = resultDataField;
        }

        #region Serialization
        /// <summary>
        /// Extends the base element rather than building a new one, so the base data and these
        /// attributes share one element; each attribute name equals its property name, for example
        /// a TaskName of "weekly" becomes TaskName="weekly".
        /// </summary>
        public override XElement Serialize()
        {
            XElement xeInst = base.Serialize();
            // Adding an attribute whose name is already on the element throws, so none of these
            // names may also be written by the base class.
            xeInst.Add(new XAttribute("TaskName", TaskName));
            xeInst.Add(new XAttribute("ConnStr", ConnStr));
            xeInst.Add(new XAttribute("SQL", SQL));
            xeInst.Add(new XAttribute("DocIDFieldFromSQL", DocIDFieldFromSQL));
            xeInst.Add(new XAttribute("DocTitleFieldFromSQL", DocTitleFieldFromSQL));
            xeInst.Add(new XAttribute("TermDB", TermDB));
            xeInst.Add(new XAttribute("TermTable", TermTable));
            xeInst.Add(new XAttribute("MappingTable", MappingTable));
            xeInst.Add(new XAttribute("TermIDFieldInTermTable", TermIDFieldInTermTable));
            xeInst.Add(new XAttribute("PhraseFieldInTermTable", PhraseFieldInTermTable));
            xeInst.Add(new XAttribute("TermIDFieldInMappingTable", TermIDFieldInMappingTable));
            xeInst.Add(new XAttribute("DocIDFieldInMappingTable", DocIDFieldInMappingTable));
            xeInst.Add(new XAttribute("TermFreqFieldInMappingTable", TermFreqFieldInMappingTable));
            xeInst.Add(new XAttribute("OutputDB", OutputDB));
            xeInst.Add(new XAttribute("ResultTable", ResultTable));
            xeInst.Add(new XAttribute("TaskNameField", TaskNameField));
            xeInst.Add(new XAttribute("DataField", DataField));
            return xeInst;
        }

        /// <summary>
        /// Rebuilds an instruction from an element produced by Serialize: the base class creates
        /// the object and reads its own data, then each of the seventeen attributes is copied into
        /// the matching property.
        /// </summary>
        public override InstructionBase Instantiate(XElement xe)
        {
            // The cast requires base.Instantiate to return a DocumentClusteringInstruction for
            // this element; any other type throws InvalidCastException here.
            DocumentClusteringInstruction instruction = (DocumentClusteringInstruction)base.Instantiate(xe);
            // XElement.Attribute returns null when the attribute is absent, so a missing attribute
            // makes the Value read throw NullReferenceException; every attribute that Serialize
            // writes is therefore required, while an empty value is accepted and stored as an
            // empty string.
            instruction.TaskName = xe.Attribute("TaskName").Value;
            instruction.ConnStr=xe.Attribute("ConnStr").Value;
            instruction.SQL = xe.Attribute("SQL").Value;
            instruction.DocIDFieldFromSQL = xe.Attribute("DocIDFieldFromSQL").Value;
            instruction.DocTitleFieldFromSQL = xe.Attribute("DocTitleFieldFromSQL").Value;
            instruction.TermDB = xe.Attribute("TermDB").Value;
            instruction.TermTable = xe.Attribute("TermTable").Value;
            instruction.MappingTable = xe.Attribute("MappingTable").Value;
            instruction.TermIDFieldInTermTable = xe.Attribute("TermIDFieldInTermTable").Value;
            instruction.PhraseFieldInTermTable = xe.Attribute("PhraseFieldInTermTable").Value;
            instruction.TermIDFieldInMappingTable = xe.Attribute("TermIDFieldInMappingTable").Value;
            instruction.DocIDFieldInMappingTable = xe.Attribute("DocIDFieldInMappingTable").Value;
            instruction.TermFreqFieldInMappingTable = xe.Attribute("TermFreqFieldInMappingTable").Value;
            instruction.OutputDB = xe.Attribute("OutputDB").Value;
            instruction.ResultTable = xe.Attribute("ResultTable").Value;
            instruction.TaskNameField = xe.Attribute("TaskNameField").Value;
            instruction.DataField = xe.Attribute("DataField").Value;
            return instruction;
        }
        #endregion
    }
}
