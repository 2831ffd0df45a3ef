using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.InternationalDocuments
{
    public partial class EEIHeader2
    {
        public string EmailAddress
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIHeader2EmailAddress", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIHeader2EmailAddress", value, false); }
        }

        public bool IsConsigneeSameAsShipTo
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIHeader2IsConsigneeSameAsShipTo", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIHeader2IsConsigneeSameAsShipTo", value.ToString(), false); }
        }

        public bool IsEmailNotification
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIHeader2IsEmailNotification", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIHeader2IsEmailNotification", value.ToString(), false); }
        }

        public string UltimateConsigneeType
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIHeader2UltimateConsigneeType", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIHeader2UltimateConsigneeType", value, false); }
        }
    }
}
