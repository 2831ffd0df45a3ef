/*
 * Holds PurolatorC commercial invoice options: two boolean flags and several text settings, all
 * read from and written to Config on each access. The flags use lenient parsing that returns true
 * only for "true" in any case. CurrencyCode is the exception: its getter ensures the stored text
 * carries a "Static Values." or "Formula." prefix and writes a corrected form back, so reading it
 * can change the store.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.InternationalDocuments
{
    public class CommercialInvoice
    {
        private string CreateCommercialInvoicePropName = "PurolatorCInternationalDocumentsCommercialInvoiceCreateCommercialInvoice";
        public bool IsCreateCommercialInvoice
        {
            get
            {
                var value = Config.GetKeyValue(CreateCommercialInvoicePropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;
                if (value.ToLower() == "true")
                    return true;
                return false;
            }
            set
            {
                Config.SetKeyValue(CreateCommercialInvoicePropName, value.ToString());
            }
        }

        private string ImporterSameAsShipToPropName = "PurolatorCInternationalDocumentsCommercialInvoiceImporterSameAsShipTo";
        public bool IsImporterSameAsShipTo
        {
            get
            {
                var value = Config.GetKeyValue(ImporterSameAsShipToPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;
                if (value.ToLower() == "true")
                    return true;
                return false;
            }
            set
            {
                Config.SetKeyValue(ImporterSameAsShipToPropName, value.ToString());
            }
        }

        private string TermsOfSalePropName = "PurolatorCInternationalDocumentsCommercialInvoiceTermsOfSale";
        public string TermsOfSale
        {
            get
            {
                return Config.GetKeyValue(TermsOfSalePropName, "");
            }
            set
            {
                Config.SetKeyValue(TermsOfSalePropName, value);
            }
        }

        private string CurrencyCodePropName = "PurolatorCInternationalDocumentsCommercialInvoiceCurrencyCode";
        public string CurrencyCode
        {
            get
            {
                var value = Config.GetKeyValue(CurrencyCodePropName, "");
                // Both prefix checks ignore case, so "Formula.X" and "STATIC VALUES.X" both count
                // as already prefixed.
                var isFormula = value.ToLower().StartsWith("formula.");
                var isStaticValue = value.ToLower().StartsWith("static values.");
                if (!isFormula && !isStaticValue)
                {
                    // Unprefixed text is treated as a static value. A stored "CAD" becomes "Static
                    // Values.CAD" and is saved back, so later reads find the prefix and skip this
                    // rewrite. An empty stored value becomes "Static Values." on its own.
                    value = "Static Values." + value;
                    Config.SetKeyValue(CurrencyCodePropName, value);
                }
                return value;
            }
            set
            {
                // The setter stores text as given without adding a prefix; the next get adds one
                // if it is missing.
                Config.SetKeyValue(CurrencyCodePropName, value);
            }
        }

        private string BillDutyTaxToPropName = "PurolatorCInternationalDocumentsCommercialInvoiceBillDutyToShipper";
        /// <summary>
        /// The key ends in BillDutyToShipper while the property is BillDutyTaxTo. Saved values are
        /// found by the key string, so it must stay as written.
        /// </summary>
        public string BillDutyTaxTo
        {
            get
            {
                return Config.GetKeyValue(BillDutyTaxToPropName, "");
            }
            set
            {
                Config.SetKeyValue(BillDutyTaxToPropName, value);
            }
        }

        private string ExportReasonPropName = "PurolatorCInternationalDocumentsCommercialInvoiceExportReason";
        public string ExportReason
        {
            get
            {
                return Config.GetKeyValue(ExportReasonPropName, "");
            }
            set
            {
                Config.SetKeyValue(ExportReasonPropName, value);
            }
        }
    }
}
