/*
 * Defines the serializable data contracts that a UI service returns or accepts: result envelopes
 * with events, messages, named DataTables and per-table row information, plus server, session,
 * alert and user-parameter records. ResultMetadata is the central envelope, and its operator +
 * merges two results using the list types' own + operators to concatenate entries. DataInformation
 * reads its values from a DataTable's ExtendedProperties. Request state travels as text through
 * ResultState, which maps back to the RequestState enum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using EVMETEC.UI.Service.Model.Common.V1.State;
using EVMETEC.UI.Service.Model.Common.V2;

namespace EVMETEC.UI.Service.Model.Common.V1
{
    /// <summary>
    /// Row-count, active-row, selection and filter-reset information for one table; ResultMetadata
    /// holds these in its own name-keyed dictionary, separate from Data.
    /// </summary>
    [DataContract]
    public class DataInformation
    {
        [DataMember]
        public int TotalRows { get; set; }

        [DataMember]
        public int ActiveRow { get; set; }

        [DataMember]
        public List<int> SelectedRows { get; set; }

        /// <summary>
        /// Nullable so that null means not set; the DataTable constructor assigns it only when the
        /// resetclientfilters property is present.
        /// </summary>
        [DataMember]
        public bool? ResetClientFilters { get; set; }

        public DataInformation()
        {
        }

        /// <summary>
        /// Copies each of the four values from dt.ExtendedProperties when its lowercase key is
        /// present. Missing keys leave TotalRows and ActiveRow at 0 and the other two null, and a
        /// null dt gives an all-default object. Stored values must be exactly int, List&lt;int&gt;
        /// and bool, because the direct casts throw InvalidCastException otherwise; a boxed long
        /// under totalrows would fail.
        /// </summary>
        public DataInformation(DataTable dt) : this()
        {
            if (dt == null)
                return;
            if (dt.ExtendedProperties.ContainsKey("totalrows"))
                TotalRows = (int)dt.ExtendedProperties["totalrows"];
            if (dt.ExtendedProperties.ContainsKey("activerow"))
                ActiveRow = (int)dt.ExtendedProperties["activerow"];
            if (dt.ExtendedProperties.ContainsKey("selectedrows"))
                SelectedRows = (List<int>)dt.ExtendedProperties["selectedrows"];
            if (dt.ExtendedProperties.ContainsKey("resetclientfilters"))
                ResetClientFilters = (bool)dt.ExtendedProperties["resetclientfilters"];
        }
    }

    [DataContract]
    public class Event
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Publisher { get; set; }

        [DataMember]
        public string DataType { get; set; }

        [DataMember]
        public Dictionary<string, string> EventData { get; set; }

        [DataMember]
        public List<object> OtherData { get; set; }

        public override string ToString()
        {
            return $"Event: {Name}";
        }
    }

    /// <summary>
    /// A list of Event serialized as a collection contract; its + builds a new list rather than
    /// changing either operand.
    /// </summary>
    [CollectionDataContract]
    public class EventList : List<Event>
    {
        /// <summary>
        /// Returns a new list with all of a's events followed by b's, keeping duplicates and
        /// leaving both operands unchanged; a null operand makes AddRange throw
        /// ArgumentNullException. Example: [Open] + [Save, Open] gives [Open, Save, Open].
        /// </summary>
        public static EventList operator +(EventList a, EventList b)
        {
            var c = new EventList();
            c.AddRange(a);
            c.AddRange(b);
            return c;
        }

        /// <summary>
        /// Adds an Event with only Name set; Publisher, DataType, EventData and OtherData stay
        /// null.
        /// </summary>
        public void Add(string name)
        {
            Add(new Event { Name = name });
        }
    }

    [DataContract]
    public class Message
    {
        [DataMember]
        public string Button { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Text { get; set; }

        public override string ToString()
        {
            return $"Message: {Text} ({Type}/{Button})";
        }
    }

    [CollectionDataContract]
    public class MessageList : List<Message>
    {
        /// <summary>
        /// Same rule as EventList's +: a new list holding a's messages then b's, with duplicates
        /// kept and neither operand modified.
        /// </summary>
        public static MessageList operator +(MessageList a, MessageList b)
        {
            var c = new MessageList();
            c.AddRange(a);
            c.AddRange(b);
            return c;
        }

        /// <summary>
        /// Adds a Message with only Text set; Type and Button stay null.
        /// </summary>
        public void Add(string text)
        {
            Add(new Message { Text = text });
        }

        /// <summary>
        /// Adds a Message with Text and Type set and Button left null.
        /// </summary>
        public void Add(string text, string type)
        {
            Add(new Message { Text = text, Type = type });
        }
    }

    /// <summary>
    /// The name given in the attribute is the serialized name, so renaming this class does not
    /// change it; DataValueList does the same for the collection.
    /// </summary>
    [DataContract(Name = "P21Value")]
    public class DataValue
    {
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    [CollectionDataContract(Name = "P21ValueList")]
    public class DataValueList : List<DataValue>
    {
    }

    /// <summary>
    /// State has no DataMember attribute, so under data-contract rules it is not serialized itself;
    /// it reaches the wire only as text through ResultState.
    /// </summary>
    [DataContract]
    public class ResultMetadata : IResult
    {
        [DataMember]
        public EventList Events { get; set; } = new EventList();

        [DataMember]
        public MessageList Messages { get; set; } = new MessageList();

        /// <summary>
        /// Serialized under the member name State. The getter writes the enum name. The setter
        /// parses case-insensitively, so "normal" and "Normal" both match, and any text that fails
        /// to parse, including null, sets RequestState.Normal instead of throwing.
        /// </summary>
        [DataMember(Name = "State")]
        public string ResultState { get { return State.ToString(); } set { RequestState result; State = Enum.TryParse(value, true, out result) ? result : RequestState.Normal; } }

        /// <summary>
        /// The setter is private, so outside code fills this dictionary rather than replacing it;
        /// within the class, only operator + assigns a new one.
        /// </summary>
        [DataMember]
        public Dictionary<string, DataTable> Data { get; private set; } = new Dictionary<string, DataTable>();

        [DataMember]
        public Dictionary<string, DataInformation> DataInformation { get; private set; } = new Dictionary<string, DataInformation>();

        /// <summary>
        /// Starts true; operator + keeps it true only when both operands are true.
        /// </summary>
        [DataMember]
        public bool Success { get; set; } = true;

        public RequestState State { get; set; } = RequestState.Normal;

        /// <summary>
        /// Builds a new result. Events and messages are concatenated a then b, while Data,
        /// DataInformation and State come from b alone. The dictionaries are assigned by reference,
        /// so the sum shares b's instances. Example: a.Success true plus b.Success false gives
        /// false. The return type is plain ResultMetadata, so a ResultMetadata&lt;T&gt; operand's
        /// Result is not carried over. Both operands must be non-null.
        /// </summary>
        public static ResultMetadata operator +(ResultMetadata a, ResultMetadata b)
        {
            return new ResultMetadata
            {
                Events = a.Events + b.Events,
                Messages = a.Messages + b.Messages,
                Data = b.Data,
                DataInformation = b.DataInformation,
                State = b.State,
                Success = a.Success && b.Success
            };
        }
    }

    /// <summary>
    /// Adds a typed Result payload to the envelope.
    /// </summary>
    [DataContract]
    public class ResultMetadata<T> : ResultMetadata
    {
        [DataMember]
        public T Result { get; set; }
    }

    /// <summary>
    /// Uses public fields rather than properties as its data members; ActiveRowSpecification is
    /// plain text that nothing here parses.
    /// </summary>
    [DataContract]
    public class SelectRowsSpecification
    {
        [DataMember]
        public string WindowId;

        [DataMember]
        public string TabPageName;

        [DataMember]
        public string DatawindowName;

        [DataMember]
        public List<int> RowsToSelect;

        [DataMember]
        public string ActiveRowSpecification;
    }

    [DataContract]
    public class SystemAlert
    {
        [DataMember]
        public int AlertId { get; set; }

        [DataMember]
        public string AlertType { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Notes { get; set; }
    }

    [DataContract]
    public class SystemAlertResult
    {
        [DataMember]
        public string AlertManager { get; set; }

        [DataMember]
        public SystemAlert[] Alerts { get; set; }
    }

    [DataContract]
    public class TaskOverdueResult
    {
        [DataMember]
        public string TaskManager { get; set; }

        [DataMember]
        public int TaskOverdueCount { get; set; }
    }

    /// <summary>
    /// Every option except Password is nullable, so null means the option was not supplied, as
    /// distinct from false or zero.
    /// </summary>
    [DataContract]
    public class TestingOptions
    {
        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool? DisableDynachange { get; set; }

        [DataMember]
        public bool? DisableCustomSoftware { get; set; }

        [DataMember]
        public bool? Programmer { get; set; }

        [DataMember]
        public int? OverrideConfigNo { get; set; }

        [DataMember]
        public bool? BypassApplicationRoleSecurity { get; set; }

        [DataMember]
        public bool? AutoOpenPortals { get; set; }
    }

    [DataContract]
    public class UiServerInfo
    {
        [DataMember]
        public AssemblyInfo AssemblyInfo { get; set; }

        [DataMember]
        public ProcessInfo ProcessInfo { get; set; }

        [DataMember]
        public List<SessionState> SessionStates { get; set; }
    }

    [DataContract]
    public class AssemblyInfo
    {
        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string InformationalVersion { get; set; }

        [DataMember]
        public DateTime AssemblyDate { get; set; }
    }

    [DataContract]
    public class ProcessInfo
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public long WorkingSet { get; set; }

        [DataMember]
        public TimeSpan Uptime { get; set; }
    }

    /// <summary>
    /// Defines parameters for a given user.
    /// </summary>
    [DataContract]
    public class UserParameters
    {
        [DataMember]
        public int? SessionTimeout { get; set; }

        [DataMember]
        public bool? ResponseWindowHandlingEnabled { get; set; }

        [DataMember]
        public string ClientPlatformApp { get; set; }

        [DataMember]
        public TestingOptions TestingOptions { get; set; }

        [DataMember]
        public WWMSOptions WWMSOptions { get; set; }

        [DataMember]
        public string WorkstationID { get; set; }

        /// <summary>
        /// Defaults to SessionType.User when the caller does not set it.
        /// </summary>
        [DataMember]
        public SessionType SessionType { get; set; } = SessionType.User;
    }

    /// <summary>
    /// Carries no data-contract attributes, unlike the other types in this namespace.
    /// </summary>
    public class WindowOpenRequest
    {
        public String MenuName { get; set; }
    }

    [DataContract]
    public class WWMSOptions
    {
        [DataMember]
        public String CompanyID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public String BinID { get; set; }

        [DataMember]
        public bool WwmsOnly { get; set; }
    }
}

namespace EVMETEC.UI.Service.Model.Common.V1.State
{
    [DataContract]
    public class BlockedRequestState
    {
        [DataMember]
        public WaitingRequest[] WaitingRequests { get; set; }
    }

    [DataContract]
    public class RequestInfo
    {
        [DataMember]
        public string RequestId { get; set; }

        [DataMember]
        public string RequestType { get; set; }

        [DataMember]
        public DateTime SubmissionTime { get; set; }

        [DataMember]
        public bool Active { get; set; }
    }

    [DataContract]
    public class SessionAttribute
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string Unit { get; set; }
    }

    /// <summary>
    /// CurrentRequests and Statistics start as empty lists, while Attributes, Windows and
    /// BlockedRequestState stay null until assigned.
    /// </summary>
    [DataContract]
    public class SessionState
    {
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public DateTime SessionStart { get; set; }

        [DataMember]
        public Guid SessionId { get; set; }

        [DataMember]
        public List<RequestInfo> CurrentRequests { get; set; } = new List<RequestInfo>();

        [DataMember]
        public SessionAttribute[] Attributes { get; set; }

        [DataMember]
        public List<StatisticState> Statistics { get; set; } = new List<StatisticState>();

        [DataMember]
        public WindowState[] Windows { get; set; }

        [DataMember]
        public BlockedRequestState BlockedRequestState { get; set; }
    }

    [DataContract]
    public class StatisticState
    {
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Typed as object, so a statistic's value can be of any type, with Unit given separately
        /// as text.
        /// </summary>
        [DataMember]
        public object Value { get; set; }

        [DataMember]
        public string Unit { get; set; }
    }

    [DataContract]
    public class WaitingRequest
    {
        [DataMember]
        public string BlockedByWindowId { get; set; }

        [DataMember]
        public string ThreadId { get; set; }

        [DataMember]
        public string ThreadState { get; set; }

        [DataMember]
        public string Request { get; set; }
    }
}
