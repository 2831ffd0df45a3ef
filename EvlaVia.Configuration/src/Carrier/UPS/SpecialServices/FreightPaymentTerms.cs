using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.SpecialServices
{
    public partial class FreightPaymentTerms
    {
        public string Bill3rdPartyIf
        {
            get { return Config.GetKeyValue("UPSSpecialServicesFreightPaymentTermsBill3rdPartyIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServicesFreightPaymentTermsBill3rdPartyIf", value, false); }
        }

        public string BillConsigneeIf
        {
            get { return Config.GetKeyValue("UPSSpecialServicesFreightPaymentTermsBillConsigneeIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServicesFreightPaymentTermsBillConsigneeIf", value, false); }
        }

        public string BillRecipientIf
        {
            get { return Config.GetKeyValue("UPSSpecialServicesFreightPaymentTermsBillRecipientIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServicesFreightPaymentTermsBillRecipientIf", value, false); }
        }

        public string BillingAccount
        {
            get { return Config.GetKeyValue("UPSSpecialServicesFreightPaymentTermsBillingAccount", ""); }
            set { Config.SetKeyValue("UPSSpecialServicesFreightPaymentTermsBillingAccount", value, false); }
        }
    }
}
