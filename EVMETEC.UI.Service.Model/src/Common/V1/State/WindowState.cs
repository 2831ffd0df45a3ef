/*
 * Serializable record of an open window: its id, parent and child ids, class, menu id, last access
 * time, title, opener and pending updates, plus a StateLevel setting.
 */
using System;
using System.Runtime.Serialization;
using EVMETEC.UI.Service.Model.Common.V1;

namespace EVMETEC.UI.Service.Model.Common.V1.State
{
    [DataContract]
    public class WindowState
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string ParentID { get; set; }
        [DataMember]
        public string ChildID { get; set; }
        [DataMember]
        public string Class { get; set; }
        [DataMember]
        public string MenuID { get; set; }
        [DataMember]
        public DateTime LastAccess { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string OpenedBy { get; set; }
        [DataMember]
        public string UpdatesPending { get; set; }
    }

    [DataContract]
    public enum StateLevel
    {
        [EnumMember]
        Normal,
        /// <summary>
        /// Debug and Simple carry the explicit values 10 and 20, so reordering members keeps those
        /// numbers while Normal stays zero.
        /// </summary>
        [EnumMember]
        Debug = 10,
        [EnumMember]
        Simple = 20
    }
}
