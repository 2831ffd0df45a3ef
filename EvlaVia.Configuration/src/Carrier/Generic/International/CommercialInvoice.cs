/*
 * Keeps the generic carrier's commercial invoice defaults in the shared key-value store as two
 * flags and four text fields, including a description of goods. Its keys carry a Generic prefix,
 * which keeps these values separate from the freight carrier's same-named settings.
 */
using System;

namespace EvlaVia.Configuration.Carrier.Generic.International
{
    public class CommercialInvoice
    {
        private string CreateCommercialInvoicePropName = "GenericInternationalDocumentsCommercialInvoiceCreateCommercialInvoice";
        private string ImporterSameAsShipToPropName = "GenericInternationalDocumentsCommercialInvoiceImporterSameAsShipTo";
        private string TermsOfSalePropName = "GenericInternationalDocumentsCommercialInvoiceTermsOfSale";
        private string CurrencyCodePropName = "GenericInternationalDocumentsCommercialInvoiceCurrencyCode";
        /// <summary>
        /// BillDutyTaxTo is stored under this key, whose name differs from the property's. The
        /// string must stay as it is for saved values to load.
        /// </summary>
        private string BillDutyToShipperIfPropName = "GenericInternationalDocumentsCommercialInvoiceBillDutyToShipperIf";
        private string DescOfGoodsPropName = "GenericInternationalDocumentsCommercialInvoiceDescOfGoods";
        /// <summary>
        /// Unset or blank reads as false, the setter's 'True' lowers to 'true' and reads as true,
        /// and any other text reads as false.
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
        /// Reads and writes the bill-duty-to-shipper key rather than one named after this property.
        /// </summary>
        public string BillDutyTaxTo
        {
            get { return Config.GetKeyValue(BillDutyToShipperIfPropName, ""); }
            set { Config.SetKeyValue(BillDutyToShipperIfPropName, value); }
        }
        /// <summary>
        /// Stored as entered. This invoice has no comments field; EEIHeader keeps one instead,
        /// under a commercial-invoice key.
        /// </summary>
        public string DescOfGoods
        {
            get { return Config.GetKeyValue(DescOfGoodsPropName, ""); }
            set { Config.SetKeyValue(DescOfGoodsPropName, value); }
        }
    }
}
