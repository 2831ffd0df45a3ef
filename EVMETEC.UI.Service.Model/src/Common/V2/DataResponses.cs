/*
 * Declares row-level results. Row holds one row's path, field values and state, and RowResult and
 * RowCollectionResult wrap one row or a list of rows with a success flag, request state, events
 * and messages. Request state is kept in a private property and exposed only as text through
 * ResultState.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EVMETEC.UI.Service.Model.Common.V1;

namespace EVMETEC.UI.Service.Model.Common.V2
{
    [DataContract]
    public class Row : IRow
    {
        [DataMember]
        public FqRowPath Path { get; set; }

        [DataMember]
        public Dictionary<string, object> Data { get; set; } = new Dictionary<string, object>();

        [DataMember]
        public RowState Properties { get; set; }
    }

    [DataContract]
    public class RowCollectionResult : IResult
    {
        /// <summary>
        /// Serialized as State. Parsing is case-insensitive, and any unparsable text, including
        /// null, falls back to RequestState.Normal. The private State is marked IgnoreDataMember,
        /// so this string is its only way in or out.
        /// </summary>
        [DataMember(Name = "State")]
        public string ResultState
        {
            get { return State.ToString(); }
            set
            {
                RequestState result;
                State = Enum.TryParse(value, true, out result) ? result : RequestState.Normal;
            }
        }

        [IgnoreDataMember]
        private RequestState State { get; set; } = RequestState.Normal;

        [DataMember]
        public bool Success { get; set; } = true;

        [DataMember]
        public List<Row> Rows { get; set; } = new List<Row>();

        [DataMember]
        public EventList Events { get; set; } = new EventList();

        [DataMember]
        public MessageList Messages { get; set; } = new MessageList();
    }

    /// <summary>
    /// Combines a single row with result fields so one object answers a single-row request; unlike
    /// ResultMetadata, it defines no + operator.
    /// </summary>
    [DataContract]
    public class RowResult : IRow, IResult
    {
        [DataMember]
        public FqRowPath Path { get; set; }

        [DataMember]
        public Dictionary<string, object> Data { get; set; } = new Dictionary<string, object>();

        [DataMember]
        public RowState Properties { get; set; }

        [DataMember(Name = "State")]
        public string ResultState
        {
            get { return State.ToString(); }
            set
            {
                RequestState result;
                State = Enum.TryParse(value, true, out result) ? result : RequestState.Normal;
            }
        }

        [IgnoreDataMember]
        private RequestState State { get; set; } = RequestState.Normal;

        [DataMember]
        public bool Success { get; set; } = true;

        [DataMember]
        public EventList Events { get; set; } = new EventList();

        [DataMember]
        public MessageList Messages { get; set; } = new MessageList();
    }

    /// <summary>
    /// Maps a string key to a FieldStateCollection, which is itself a string-to-object dictionary.
    /// </summary>
    [CollectionDataContract]
    public class RowState : Dictionary<string, FieldStateCollection>
    {
    }

    [CollectionDataContract]
    public class FieldStateCollection : Dictionary<string, object>
    {
    }
}
