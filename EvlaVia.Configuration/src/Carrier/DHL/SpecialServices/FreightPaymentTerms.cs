/*
 * Stores freight payment conditions for billing the recipient, a third party or the consignee,
 * plus the billing account, each as a string in Config.
 */
namespace EvlaVia.Configuration.Carrier.DHL.SpecialServices
{
    public class FreightPaymentTerms
    {
        string BillRecipientIfPropName = "DHLSpecialServicesFreightPaymentTermsBillRecipientIf";
        /// <summary>
        /// The three If conditions use independent keys; nothing here stops more than one from
        /// being set, so callers decide precedence.
        /// </summary>
        public string BillRecipientIf { 
            get { return Config.GetKeyValue(BillRecipientIfPropName, ""); }
            set { Config.SetKeyValue(BillRecipientIfPropName, value); }
        }

        string Bill3rdPartyIfPropName = "DHLSpecialServicesFreightPaymentTermsBill3rdPartyIf";
        public string Bill3rdPartyIf { 
            get { return Config.GetKeyValue(Bill3rdPartyIfPropName, ""); }
            set { Config.SetKeyValue(Bill3rdPartyIfPropName, value); }
        }

        string BillConsigneeIfPropName = "DHLSpecialServicesFreightPaymentTermsBillConsigneeIf";
        public string BillConsigneeIf {
            get { return Config.GetKeyValue(BillConsigneeIfPropName, ""); }
            set { Config.SetKeyValue(BillConsigneeIfPropName, value); }
        }

        string BillingAccountPropName = "DHLSpecialServicesFreightPaymentTermsBillingAccount";
        /// <summary>
        /// Account is free text, read with an empty-string fallback.
        /// </summary>
        public string BillingAccount { 
            get { return Config.GetKeyValue(BillingAccountPropName, ""); }
            set { Config.SetKeyValue(BillingAccountPropName, value); }
        }
    }
}
