using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.SpecialServices
{
    public partial class FreightPaymentTerms
    {
        public string Bill3rdPartyIf
        {
            get { return Config.GetKeyValue("UPSSpecialServiceFreightPaymentTermsBill3rdPartyIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServiceFreightPaymentTermsBill3rdPartyIf", value, false); }
        }

        public string BillConsigneeIf
        {
            get { return Config.GetKeyValue("UPSSpecialServiceFreightPaymentTermsBillConsigneeIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServiceFreightPaymentTermsBillConsigneeIf", value, false); }
        }

        public string BillRecipientIf
        {
            get { return Config.GetKeyValue("UPSSpecialServiceFreightPaymentTermsBillRecipientIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServiceFreightPaymentTermsBillRecipientIf", value, false); }
        }

        public string BillingAccount
        {
            get { return Config.GetKeyValue("UPSSpecialServiceFreightPaymentTermsBillingAccount", ""); }
            set { Config.SetKeyValue("UPSSpecialServiceFreightPaymentTermsBillingAccount", value, false); }
        }
    }
}
