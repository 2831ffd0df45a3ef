/*
 * Keeps the freight carrier's commercial invoice defaults in the shared key-value store as two
 * flags and four free-text fields. Flags are saved as bool text and read back as true only for
 * 'true' in any case. Text fields are passed through unchanged on every access.
 */
using System;

namespace EvlaVia.Configuration.Carrier.LTL.International
{
    public class CommercialInvoice
    {
        private string CreateCommercialInvoicePropName = "LTLInternationalDocumentsCommercialInvoiceCreateCommercialInvoice";
        private string ImporterSameAsShipToPropName = "LTLInternationalDocumentsCommercialInvoiceImporterSameAsShipTo";
        private string TermsOfSalePropName = "LTLInternationalDocumentsCommercialInvoiceTermsOfSale";
        private string CurrencyCodePropName = "LTLInternationalDocumentsCommercialInvoiceCurrencyCode";
        /// <summary>
        /// BillDutyTaxTo is stored under this key, whose name differs from the property's. Keep the
        /// string as it is so saved values still load.
        /// </summary>
        private string BillDutyToShipperIfPropName = "LTLInternationalDocumentsCommercialInvoiceBillDutyToShipperIf";
        private string AdditionalCommentsPropName = "LTLInternationalDocumentsCommercialInvoiceAdditionalComments";
        /// <summary>
        /// Unset or blank reads as false, 'True' written by the setter lowers to 'true' and reads
        /// as true, and any other text reads as false.
        /// </summary>
        public bool IsCreateCommercialInvoice
        {
            get
            {
                var value = Config.GetKeyValue(CreateCommercialInvoicePropName, "");
                if (string.IsNullOrWhiteSpace(value)) return false;
                if (value.ToLower() == "true") return true;
                return false;
            }
            set { Config.SetKeyValue(CreateCommercialInvoicePropName, value.ToString()); }
        }

        /// <summary>
        /// Same parsing rule as IsCreateCommercialInvoice, on its own key.
        /// </summary>
        public bool IsImporterSameAsShipTo
        {
            get
            {
                var value = Config.GetKeyValue(ImporterSameAsShipToPropName, "");
                if (string.IsNullOrWhiteSpace(value)) return false;
                if (value.ToLower() == "true") return true;
                return false;
            }
            set { Config.SetKeyValue(ImporterSameAsShipToPropName, value.ToString()); }
        }

        public string TermsOfSale
        {
            get { return Config.GetKeyValue(TermsOfSalePropName, ""); }
            set { Config.SetKeyValue(TermsOfSalePropName, value); }
        }

        public string CurrencyCode
        {
            get { return Config.GetKeyValue(CurrencyCodePropName, ""); }
            set { Config.SetKeyValue(CurrencyCodePropName, value); }
        }

        /// <summary>
        /// Reads and writes the key named for bill-duty-to-shipper, not one named after this
        /// property.
        /// </summary>
        public string BillDutyTaxTo
        {
            get { return Config.GetKeyValue(BillDutyToShipperIfPropName, ""); }
            set { Config.SetKeyValue(BillDutyToShipperIfPropName, value); }
        }

        public string AdditionalComments
        {
            get { return Config.GetKeyValue(AdditionalCommentsPropName, ""); }
            set { Config.SetKeyValue(AdditionalCommentsPropName, value); }
        }
    }
}
