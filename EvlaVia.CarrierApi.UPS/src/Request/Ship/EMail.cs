using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class EMail
    {
        public List<string> EMailAddress { get; set; }
        public string UndeliverableEMailAddress { get; set; }
        public string FromEMailAddress { get; set; }
        public string FromName { get; set; }
        public string Memo { get; set; }
    }
}
