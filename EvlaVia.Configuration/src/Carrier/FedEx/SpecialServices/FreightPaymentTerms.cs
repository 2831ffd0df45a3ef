/*
 * Keeps four FedEx freight payment settings as text in the shared Config key store, reading and
 * writing on each access. The keys carry a FedEx prefix, which keeps them apart from the
 * same-named SwanLeap class, whose keys start with EvneRo.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.SpecialServices
{
    public class FreightPaymentTerms
    {
        private String BillRecipientIfPropName = "FedExSpecialServicesFreightPaymentTermsBillRecipientIf";
        public String BillRecipientIf
        {
            // Returned as stored text, empty when unset; it is not parsed into a rule or a flag
            // here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(BillRecipientIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(BillRecipientIfPropName, value, false); }
        }

        private String Bill3rdPartyIfPropName = "FedExSpecialServicesFreightPaymentTermsBill3rdPartyIf";
        public String Bill3rdPartyIf
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(Bill3rdPartyIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(Bill3rdPartyIfPropName, value, false); }
        }

        private String BillConsigneeIfPropName = "FedExSpecialServicesFreightPaymentTermsBillConsigneeIf";
        public String BillConsigneeIf
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(BillConsigneeIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(BillConsigneeIfPropName, value, false); }
        }

        private String BillingAccountPropName = "FedExSpecialServicesFreightPaymentTermsBillingAccount";
        public String BillingAccount
        {
            // Account text is passed through unchanged in both directions.
            get { return EvlaVia.Configuration.Config.GetKeyValue(BillingAccountPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(BillingAccountPropName, value, false); }
        }
    }

}
