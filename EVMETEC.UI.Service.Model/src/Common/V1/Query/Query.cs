/*
 * Serializable query filters: a Query holds a list of criteria sets, each set holds column, value
 * and operator criteria, and the constructors build the one-criterion case in a single call. XML
 * serialization writes each set as a CriteriaSet element and each criterion's Conjunction as an
 * attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVMETEC.UI.Service.Model.Common.V1.Query
{
    [DataContract]
    public class Query
    {
        [XmlElement("CriteriaSet")]
        [DataMember]
        public List<QueryCriteriaSet> Criteria { get; set; }

        public Query()
        {
            Criteria = new List<QueryCriteriaSet>();
        }

        /// <summary>
        /// Chains through QueryCriteria and the single-criterion constructor; for example,
        /// Query("Status", "Open", null) yields one set holding Status = Open with conjunction And.
        /// </summary>
        public Query(string column, string value, string oper) : this(new QueryCriteria(column, value, oper))
        {

        }

        /// <summary>
        /// Wraps the criterion in a new set, so the query ends with exactly one set holding one
        /// criterion.
        /// </summary>
        public Query(QueryCriteria qc) : this()
        {
            QueryCriteriaSet qcs = new QueryCriteriaSet();
            qcs.Criteria.Add(qc);
            Criteria.Add(qcs);
        }

        public Query(QueryCriteriaSet qcs) : this()
        {
            this.Criteria.Add(qcs);
        }
    }

    [DataContract]
    public class QueryCriteria
    {
        [XmlAttribute]
        [DataMember]
        public string Conjunction { get; set; } = "And";
        [DataMember]
        public string Operator { get; set; } = "=";

        public QueryCriteria()
        {

        }

        public QueryCriteria(string column, string value, string oper = null) : this()
        {
            Column = column;
            Value = value;
            // A null operator falls back to "=", the same value the property initializer gives.
            Operator = oper ?? "=";
        }

        [DataMember]
        public string Column { get; set; }
        [DataMember]
        public string Value { get; set; }
    }

    [DataContract]
    public class QueryCriteriaSet
    {
        [XmlElement]
        [DataMember]
        public List<QueryCriteria> Criteria { get; internal set; }

        public QueryCriteriaSet()
        {
            Criteria = new List<QueryCriteria>();
        }
    }

    [DataContract]
    public enum QueryConjunction
    {
        [EnumMember(Value = "And")]
        And,
        [EnumMember(Value = "Or")]
        Or
    }

    /// <summary>
    /// Each serialized name matches its member name; QueryCriteria.Operator is a plain string and
    /// does not use this enum.
    /// </summary>
    [DataContract]
    public enum QueryOperator
    {
        [EnumMember(Value = "EqualTo")]
        EqualTo,
        [EnumMember(Value = "NotEqualTo")]
        NotEqualTo,
        [EnumMember(Value = "GreaterThan")]
        GreaterThan,
        [EnumMember(Value = "GreaterThanOrEqualTo")]
        GreaterThanOrEqualTo,
        [EnumMember(Value = "LessThan")]
        LessThan,
        [EnumMember(Value = "LessThanOrEqualTo")]
        LessThanOrEqualTo,
        [EnumMember(Value = "StartsWith")]
        StartsWith,
        [EnumMember(Value = "EndsWith")]
        EndsWith,
        [EnumMember(Value = "Contains")]
        Contains,
        [EnumMember(Value = "NotLike")]
        NotLike,
        [EnumMember(Value = "IsNull")]
        IsNull,
        [EnumMember(Value = "IsNotNull")]
        IsNotNull
    }
}
