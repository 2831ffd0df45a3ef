/*
 * Data contracts for history entries: a collection of items, each with a description, a list of
 * field names and key name/value pairs. HistoryItem and HistoryKey expose public fields rather
 * than properties, and their contract names History and History.Key set the names used on the
 * wire.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.History
{
    [DataContract]
    public class HistoryCollection
    {
        [DataMember]
        public List<HistoryItem> Items { get; set; }
    }

    /// <summary>
    /// The contract name History is used on the wire instead of HistoryItem.
    /// </summary>
    [DataContract(Name = "History")]
    public class HistoryItem
    {
        [DataMember]
        public string Description;

        [DataMember]
        public List<string> FieldNames;

        [DataMember]
        public List<HistoryKey> Keys;
    }

    [DataContract(Name = "History.Key")]
    public class HistoryKey
    {
        [DataMember]
        public string Name;

        [DataMember]
        public string Value;

        /// <summary>
        /// HistoryKey has no parameterless constructor; DataContractSerializer does not need one,
        /// because it creates instances without running constructors.
        /// </summary>
        public HistoryKey(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }
    }
}
