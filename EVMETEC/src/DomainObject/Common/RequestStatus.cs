#region

using System.Runtime.Serialization;

#endregion

namespace EVMETEC.DomainObject.Common
{
    /// <summary>
    /// Data Contract for the Status of an Asynchronous Web Request.
    /// </summary>
    [DataContract]
        public enum RequestStatus
    {
        [EnumMember]
        Active,

        [EnumMember]
        Failed,

        [EnumMember]
        Complete
    }
}
