/*
 * Data contract describing one field's state for the extensibility UI: boolean flags for position,
 * enablement, requirement and visibility, plus text, a name and a type tag.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    [DataContract]
    public class ExtensibilityField
    {
        [DataMember]
        public bool IsLastColumn { get; set; }

        [DataMember]
        public bool IsDisabled { get; set; }

        [DataMember]
        public bool IsRequired { get; set; }

        [DataMember]
        public bool TabIndex { get; set; }

        [DataMember]
        public bool IsVisible { get; set; }

        [DataMember]
        public bool IsJoinSyntax { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Json.NET writes this under the key ShowCodeDescription and leaves the key out entirely
        /// while the value is null.
        /// </summary>
        [DataMember]
        [JsonProperty("ShowCodeDescription", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CodeDescription { get; set; }

        /// <summary>
        /// Defaults to the literal ExtensibilityField, so every new instance carries this type tag
        /// unless a caller overwrites it.
        /// </summary>
        [DataMember]
        public string Type { get; set; } = "ExtensibilityField";
    }
}
