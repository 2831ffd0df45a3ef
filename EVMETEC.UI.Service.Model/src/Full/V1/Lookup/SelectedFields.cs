/*
 * XmlSerializer shapes for lookup field selections and for a popup's SQL statement. SelectedFields
 * and Fields each hold a flat list of LookupFieldInfo, and AvailableFields groups such lists under
 * an alias per AvailableField. PopupSqlStatement splits a query into clause strings plus a list of
 * named parameters. Every constructor here creates its list or child object, so nested members are
 * non-null right after construction.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Lookup
{
    public class SelectedFields
    {
        /// <summary>
        /// XmlElement flattens the list, so each item is a repeated LookupFieldInfo element
        /// directly under the parent, with no wrapper.
        /// </summary>
        [XmlElement(ElementName = "LookupFieldInfo")]
        public List<LookupFieldInfo> LookupFieldInfo { get; set; }

        public SelectedFields()
        {
            LookupFieldInfo = new List<LookupFieldInfo>();
        }
    }

    public class AvailableFields
    {
        /// <summary>
        /// Flattened the same way: repeated AvailableField elements with no wrapper.
        /// </summary>
        [XmlElement(ElementName = "AvailableField")]
        public List<AvailableField> AvailableField { get; set; }

        public AvailableFields()
        {
            AvailableField = new List<AvailableField>();
        }
    }

    public class AvailableField
    {
        public string Alias { get; set; }

        /// <summary>
        /// Written as a Fields element that wraps repeated LookupFieldInfo elements; the
        /// constructor creates it so it is never null on a new instance.
        /// </summary>
        public Fields Fields { get; set; }

        public AvailableField()
        {
            Fields = new Fields();
        }
    }

    public class Fields
    {
        [XmlElement(ElementName = "LookupFieldInfo")]
        public List<LookupFieldInfo> LookupFieldInfo { get; set; }

        public Fields()
        {
            LookupFieldInfo = new List<LookupFieldInfo>();
        }
    }

    /// <summary>
    /// With no XML attributes, each property is written as a child element named after the
    /// property. Null strings are left out, and the ints and bools are always written.
    /// </summary>
    public class LookupFieldInfo
    {
        public int PopupFieldUid { get; set; }
        public string AliasDefinition { get; set; }
        public int FieldWidth { get; set; }
        public bool Filter { get; set; }
        public string Header { get; set; }
        public bool Hidden { get; set; }
        public string Mask { get; set; }
        public string Position { get; set; }
        public string Table { get; set; }
        public string ColumnName { get; set; }
        public string OnGrid { get; set; }
        public string ReturnTo { get; set; }
        public string FieldName { get; set; }
        public string PropertyGridFieldName { get; set; }
    }

    /// <summary>
    /// The root element is SQL when this is serialized as the document; each clause is its own
    /// string child element and stays out while null.
    /// </summary>
    [XmlRoot(ElementName = "SQL")]
    public class PopupSqlStatement
    {
        public string From { get; set; }

        public string Where { get; set; }

        public string AdditionalWhere { get; set; }

        public string GroupBy { get; set; }

        public string OrderBy { get; set; }

        public string Option { get; set; }

        [XmlElement(ElementName = "SQLParameters")]
        public SQLParameters SQLParameters { get; set; }

        /// <summary>
        /// SQLParameters is created up front, so even a statement without parameters writes an
        /// empty SQLParameters element.
        /// </summary>
        public PopupSqlStatement()
        {
            SQLParameters = new SQLParameters();
        }
    }

    [XmlRoot(ElementName = "SQLParameters")]
    public class SQLParameters
    {
        /// <summary>
        /// Flattened list: each PopupSqlParam element sits directly under SQLParameters.
        /// </summary>
        [XmlElement(ElementName = "PopupSqlParam")]
        public List<PopupSqlParameter> PopupSqlParam { get; set; }

        public SQLParameters()
        {
            PopupSqlParam = new List<PopupSqlParameter>();
        }
    }

    /// <summary>
    /// One SQL parameter; all four values are string child elements, so Type is free text rather
    /// than a typed value.
    /// </summary>
    [XmlRoot(ElementName = "PopupSqlParam")]
    public class PopupSqlParameter
    {
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "Type")]
        public string Type { get; set; }
    }
}
