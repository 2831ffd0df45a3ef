using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.GeneralSetup
{
    public partial class ShipTo
    {
        public string Address1
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupShipToAddress1", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupShipToAddress1", value, false); }
        }

        public string Address2
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupShipToAddress2", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupShipToAddress2", value, false); }
        }

        public string City
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupShipToCity", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupShipToCity", value, false); }
        }

        public string Company
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupShipToCompany", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupShipToCompany", value, false); }
        }

        public string Contact
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupShipToContact", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupShipToContact", value, false); }
        }

        public string Country
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupShipToCountry", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupShipToCountry", value, false); }
        }

        public string PhoneExt
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupShipToPhoneExt", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupShipToPhoneExt", value, false); }
        }

        public string PostalCode
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupShipToPostalCode", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupShipToPostalCode", value, false); }
        }

        public string State
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupShipToState", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupShipToState", value, false); }
        }
    }
}
