/*
 * Data contract for a row search in one datawindow of a window, named by two strings. It carries
 * query criteria and two flags, whose handling is left to the receiving code.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using EVMETEC.UI.Service.Model.Common.V1.Query;

namespace EVMETEC.UI.Service.Model.Full.V1.Data
{
    [DataContract]
    public class FindRowRequest
    {
        [DataMember]
        public string WindowId { get; set; }

        [DataMember]
        public string DatawindowName { get; set; }

        [DataMember]
        public QueryCriteriaSet Criteria { get; set; }

        [DataMember]
        public bool SetActiveRows { get; set; }

        [DataMember]
        public bool HardResetFilter { get; set; }
    }
}
