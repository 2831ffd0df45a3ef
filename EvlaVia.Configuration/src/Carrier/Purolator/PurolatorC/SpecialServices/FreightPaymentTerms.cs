/*
 * Stores PurolatorC freight payment rules and the billing account as strings under keys prefixed
 * PurolatorCSpecialServicesFreightPaymentTerms, each read fresh from Config with an empty
 * fallback.
 */
using EvlaVia.Common;

namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.SpecialServices
{
    public class FreightPaymentTerms
    {
        private string BillRecipientIfPropName = "PurolatorCSpecialServicesFreightPaymentTermsBillRecipientIf";
        /// <summary>
        /// The three Bill...If rules live under separate keys and are not checked against each
        /// other, so more than one can be set at once.
        /// </summary>
        public string BillRecipientIf
        {
            get
            {
                return Config.GetKeyValue(BillRecipientIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(BillRecipientIfPropName, value);
            }
        }

        private string Bill3rdPartyIfPropName = "PurolatorCSpecialServicesFreightPaymentTermsBill3rdPartyIf";
        public string Bill3rdPartyIf
        {
            get
            {
                return Config.GetKeyValue(Bill3rdPartyIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(Bill3rdPartyIfPropName, value);
            }
        }

        private string BillConsigneeIfPropName = "PurolatorCSpecialServicesFreightPaymentTermsBillConsigneeIf";
        public string BillConsigneeIf
        {
            get
            {
                return Config.GetKeyValue(BillConsigneeIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(BillConsigneeIfPropName, value);
            }
        }

        private string BillingAccountPropName = "PurolatorCSpecialServicesFreightPaymentTermsBillingAccount";
        /// <summary>
        /// Returned exactly as saved, with no format or length check on the account text.
        /// </summary>
        public string BillingAccount
        {
            get
            {
                return Config.GetKeyValue(BillingAccountPropName, "");
            }
            set
            {
                Config.SetKeyValue(BillingAccountPropName, value);
            }
        }
    }
}
