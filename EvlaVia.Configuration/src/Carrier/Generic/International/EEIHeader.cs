/*
 * Holds the generic carrier's export filing header: a comments field, the filing method, parties
 * to the transaction, the ultimate consignee type and two flags. Every property goes straight to
 * the shared key-value store. Text is stored unchanged, and flags are saved as bool text and read
 * back as true only for 'true' in any case.
 */
namespace EvlaVia.Configuration.Carrier.Generic.International
{
    public class EEIHeader
    {
        /// <summary>
        /// This key sits under the commercial-invoice prefix, so comments entered here are stored
        /// beside the invoice settings' keys rather than the header's.
        /// </summary>
        private string AdditionalCommentsPropName = "GenericInternationalDocumentsCommercialInvoiceAdditionalComments";
        private string FillingMethodPropName = "GenericInternationalDocumentsEEIHeaderFillingMethod";
        private string PartiesToTransactionPropName = "GenericInternationalDocumentsEEIHeaderPartiesToTransaction";
        private string RoutedTransactionPropName = "GenericInternationalDocumentsEEIHeaderRoutedTransaction";
        private string UltimateConsigneeTypePropName = "GenericInternationalDocumentsEEIHeaderUltimateConsigneeType";
        private string ConsigneeSameAsShipToPropName = "GenericInternationalDocumentsEEIHeaderConsigneeSameAsShipTo";

        public string AdditionalComments
        {
            get { return Config.GetKeyValue(AdditionalCommentsPropName, ""); }
            set { Config.SetKeyValue(AdditionalCommentsPropName, value); }
        }

        /// <summary>
        /// Spelled FillingMethod in both the property and its key. The key must keep that spelling
        /// for saved values to load.
        /// </summary>
        public string FillingMethod
        {
            get { return Config.GetKeyValue(FillingMethodPropName, ""); }
            set { Config.SetKeyValue(FillingMethodPropName, value); }
        }

        public string PartiesToTransaction
        {
            get { return Config.GetKeyValue(PartiesToTransactionPropName, ""); }
            set { Config.SetKeyValue(PartiesToTransactionPropName, value); }
        }

        /// <summary>
        /// Blank or missing reads as false, and the setter's 'True' lowers to 'true' and reads as
        /// true.
        /// </summary>
        public bool IsRoutedTransaction
        {
            get
            {
                var value = Config.GetKeyValue(RoutedTransactionPropName, "");
                if (string.IsNullOrWhiteSpace(value)) return false;
                if (value.ToLower() == "true") return true;
                return false;
            }
            set { Config.SetKeyValue(RoutedTransactionPropName, value.ToString()); }
        }

        public string UltimateConsigneeType
        {
            get { return Config.GetKeyValue(UltimateConsigneeTypePropName, ""); }
            set { Config.SetKeyValue(UltimateConsigneeTypePropName, value); }
        }

        /// <summary>
        /// Same rule as IsRoutedTransaction, on its own key.
        /// </summary>
        public bool IsConsigneeSameAsShipTo
        {
            get
            {
                var value = Config.GetKeyValue(ConsigneeSameAsShipToPropName, "");
                if (string.IsNullOrWhiteSpace(value)) return false;
                if (value.ToLower() == "true") return true;
                return false;
            }
            set { Config.SetKeyValue(ConsigneeSameAsShipToPropName, value.ToString()); }
        }
    }
}
