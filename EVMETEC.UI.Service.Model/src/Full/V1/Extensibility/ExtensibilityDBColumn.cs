/*
 * Describes one database column for the extensibility feature: where it comes from, its type and
 * length, its display text, an optional expression and optional dropdown entries.
 * ExtensibilityProcess pairs one of these with an ExtensibilityRelatedTable.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class ExtensibilityDBColumn
    {
        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public string TableAlias { get; set; }

        [DataMember]
        public string ColumnName { get; set; }

        [DataMember]
        public string DataType { get; set; }

        [DataMember]
        public int DataLength { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Expression { get; set; }

        [DataMember]
        public string ExpressionColumns { get; set; }

        [DataMember]
        public bool IncludeDropDownList { get; set; }

        [DataMember]
        public List<ExtensibilityDropdown> ExtensibilityDropdown { get; set; }

        /// <summary>
        /// The dropdown flag starts off and the dropdown list starts empty, so entries can be added
        /// at once. DataLength starts at 0 and every string starts null.
        /// </summary>
        public ExtensibilityDBColumn()
        {
            IncludeDropDownList = false;
            ExtensibilityDropdown = new List<ExtensibilityDropdown>();
        }
    }
}
