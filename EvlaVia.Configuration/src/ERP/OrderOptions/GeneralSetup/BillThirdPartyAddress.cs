using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.GeneralSetup
{
    public partial class BillThirdPartyAddress
    {
        public string Address1
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressAddress1", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressAddress1", value, false); }
        }

        public string Address2
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressAddress2", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressAddress2", value, false); }
        }

        public string Attention
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressAttention", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressAttention", value, false); }
        }

        public string City
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressCity", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressCity", value, false); }
        }

        public string Company
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressCompany", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressCompany", value, false); }
        }

        public string Country
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressCountry", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressCountry", value, false); }
        }

        public string Fax
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressFax", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressFax", value, false); }
        }

        public string PhoneExt
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressPhoneExt", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressPhoneExt", value, false); }
        }

        public string PostalCode
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressPostalCode", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressPostalCode", value, false); }
        }

        public string State
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressState", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupBillThirdPartyAddressState", value, false); }
        }
    }
}
