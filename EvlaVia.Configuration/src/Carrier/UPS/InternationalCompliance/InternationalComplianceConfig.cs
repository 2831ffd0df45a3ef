using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.InternationalCompliance
{
    public partial class InternationalComplianceConfig
    {
        public string Country
        {
            get { return Config.GetKeyValue("UPSInternationalComplianceCountry", ""); }
            set { Config.SetKeyValue("UPSInternationalComplianceCountry", value, false); }
        }

        public string FieldType
        {
            get { return Config.GetKeyValue("UPSInternationalComplianceFieldType", ""); }
            set { Config.SetKeyValue("UPSInternationalComplianceFieldType", value, false); }
        }

        public string IssuingCountry
        {
            get { return Config.GetKeyValue("UPSInternationalComplianceIssuingCountry", ""); }
            set { Config.SetKeyValue("UPSInternationalComplianceIssuingCountry", value, false); }
        }

        public string Number
        {
            get { return Config.GetKeyValue("UPSInternationalComplianceNumber", ""); }
            set { Config.SetKeyValue("UPSInternationalComplianceNumber", value, false); }
        }

        public string Owner
        {
            get { return Config.GetKeyValue("UPSInternationalComplianceOwner", ""); }
            set { Config.SetKeyValue("UPSInternationalComplianceOwner", value, false); }
        }

        public string Type
        {
            get { return Config.GetKeyValue("UPSInternationalComplianceType", ""); }
            set { Config.SetKeyValue("UPSInternationalComplianceType", value, false); }
        }
    }
}
