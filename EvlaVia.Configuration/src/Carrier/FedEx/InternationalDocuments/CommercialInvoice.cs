/*
 * Reads and writes FedEx commercial-invoice settings in the shared Config key store. There are two
 * flags, one for creating the invoice and one for treating the importer as the ship-to party, and
 * four text values for terms of sale, currency, duty billing and comments. No value is cached;
 * each access calls Config with that property's key. Flags are saved through bool.ToString() and
 * read back by a case-insensitive match on "true".
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments
{
    public class CommercialInvoice
    {
        /// <summary>
        /// The stored value is found only by this key text, which is worded differently from the
        /// property name.
        /// </summary>
        private String CreateCommercialInvoicePropName = "FedExInternationalDocumentsCommercialInvoiceCreateCommercialInvoice";
        public bool IsCreateCommercialInvoice
        {
            get
            {
                String CreateCommercialInvoiceData = EvlaVia.Configuration.Config.GetKeyValue(CreateCommercialInvoicePropName, "");
                // Blank or missing text means unset, so the flag defaults to false.
                if (String.IsNullOrWhiteSpace(CreateCommercialInvoiceData))
                {
                    return false;
                }
                else
                {
                    if (CreateCommercialInvoiceData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(CreateCommercialInvoicePropName, value.ToString(), false); }
        }

        private String ImporterSameAsShipToPropName = "FedExInternationalDocumentsCommercialInvoiceImporterSameAsShipTo";
        public bool IsImporterSameAsShipTo
        {
            get
            {
                String ImporterSameAsShipToData = EvlaVia.Configuration.Config.GetKeyValue(ImporterSameAsShipToPropName, "");
                // Example: stored "True" gives true; "false" or "Y" gives false.
                if (String.IsNullOrWhiteSpace(ImporterSameAsShipToData))
                {
                    return false;
                }
                else
                {
                    if (ImporterSameAsShipToData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(ImporterSameAsShipToPropName, value.ToString(), false); }
        }

        private String TermsOfSalePropName = "FedExInternationalDocumentsCommercialInvoiceTermsOfSale";
        public String TermsOfSale
        {
            // Text comes back as Config returns it, empty when unset; no list of allowed terms is
            // enforced here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(TermsOfSalePropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(TermsOfSalePropName, value, false); }
        }

        private String CurrencyCodePropName = "FedExInternationalDocumentsCommercialInvoiceCurrencyCode";
        public String CurrencyCode
        {
            // Empty by default; no currency format is checked here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(CurrencyCodePropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(CurrencyCodePropName, value, false); }
        }

        private String BillDutyTaxToPropName = "FedExInternationalDocumentsCommercialInvoiceBillDutyToShipperIf";
        public String BillDutyTaxTo
        {
            // Returns the empty default when unset.
            get { return EvlaVia.Configuration.Config.GetKeyValue(BillDutyTaxToPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(BillDutyTaxToPropName, value, false); }
        }

        private String AdditionalCommentsPropName = "FedExInternationalDocumentsCommercialInvoiceAdditionalComments";
        public String AdditionalComments
        {
            // Free text passed through unchanged in both directions.
            get { return EvlaVia.Configuration.Config.GetKeyValue(AdditionalCommentsPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(AdditionalCommentsPropName, value, false); }
        }
    }
}
