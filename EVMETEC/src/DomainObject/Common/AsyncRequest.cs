/*
 * Data contract describing one asynchronous API request: its ids, type, key, start time, current
 * status, callback result and messages. The status is one of Active, Failed or Complete.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace EVMETEC.DomainObject.Common
{
    /// <summary>
    /// Data Contract for an Asynchronous Web Request to API.
    /// </summary>
    [DataContract]
   
    public class AsyncRequest
    {
        #region Property Getters/Setters

        [DataMember]
        public string RequestId { get; set; }

        [DataMember]
        public string RequestType { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Nullable, so a request can be recorded before any completion time exists.
        /// </summary>
        [DataMember]
        public DateTime? CompletedDate { get; set; }

        [DataMember]
        public RequestStatus Status { get; set; }

        [DataMember]
        public string CallbackResult { get; set; }

        [DataMember]
        public string Messages { get; set; }

        #endregion
    }
}
