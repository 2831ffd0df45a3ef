/*
 * Maps DHL international-document configuration onto shipRequest.InternationalDocumentation.
 * InitializeConfigurationFields reads the commercial-invoice and NAFTA settings into inherited
 * fields, evaluating the duty/tax and NAFTA rules as formulas against shipRequest. The later steps
 * read only those cached fields. PerformCarrierSpecificTransformation applies the invoice, NAFTA
 * and EEI steps in that order. PerformCarrierspecificNaftaTransformation reruns only the NAFTA
 * step for international requests, and SetCreateInvoice picks the invoice-creation code from the
 * cached commercial-invoice flag.
 */
using EvlaVia.Configuration;
using EvlaVia.Expressions;
using EvlaVia.Configuration.Carrier.DHL.InternationalDocuments;

namespace EvlaVia.Library.Transformers.Inbound.DHL
{

    public class DhlInternationalDocumentationTransformer : InternationalDocumentationTransformer
    {
        /// <summary>
        /// These shortcuts re-read the DHL document settings from Config on every access.
        /// </summary>
        private static CommercialInvoice CommercialInvoice => Config.Carrier.DHL.InternationalDocuments.CommercialInvoice;
        private static NAFTA NAFTA => Config.Carrier.DHL.InternationalDocuments.NAFTA;
        
        internal override void InitializeConfigurationFields()
        {
            string rule;

            //2.1
            rule = CommercialInvoice.BillDutyTaxId;
            // Upper-case output is requested here because PerformCommercialInvoiceTransformation
            // acts only on an exact Y or N.
            billDutiesTaxTo = FormulaHelper.GetStringResult(rule, shipRequest, isConvertToUpper: true);

            //2.2
            isCommercialInvoice = CommercialInvoice.IsCreateCommercialInvoice;
            isImporterSameAsShipTo = CommercialInvoice.IsImporterSameAsShipTo;
            termsOfSale = CommercialInvoice.TermsOfSale;
            currencyCode = CommercialInvoice.CurrencyCode;

            //2.3

            rule = NAFTA.ProduceNAFTAIf;
            // The formula result is cached here; the NAFTA steps read only this flag and never
            // re-evaluate the rule.
            isProduceNAFTA = FormulaHelper.GetBooleanResult(rule, shipRequest);
            producerDocument = NAFTA.ProducerDocument;
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            var internationalDocumentation = shipRequest.InternationalDocumentation;

            PerformCommercialInvoiceTransformation(internationalDocumentation);
            PerformNAFTATransformation(internationalDocumentation);
            PerformEEITransformation(internationalDocumentation);
        }

        private void PerformCommercialInvoiceTransformation(Configuration.Entities.SLInternationalDocumentation internationalDocumentation)
        {
            //2.2
            if (isImporterSameAsShipTo)
            {
                // The cached flag is copied in both branches, so any earlier value is always
                // overwritten.
                internationalDocumentation.IsInvImporterSameAsShipTo = true;
            }
            else
            {
                internationalDocumentation.IsInvImporterSameAsShipTo = false;
            }

            if (!string.IsNullOrWhiteSpace(termsOfSale) && termsOfSale.Length > 2)
            {
                // The guard requires at least three characters. For example, ABCDE becomes ABC,
                // while a shorter value leaves InvTermsOfSale unchanged.
                internationalDocumentation.InvTermsOfSale = termsOfSale.Substring(0, 3);
            }

            //2.3
            string exportReason = Config.Carrier.DHL.InternationalDocuments.General.ExportReason;

            if (!string.IsNullOrWhiteSpace(exportReason) && exportReason.Length > 0)
            {
                // Only the first character is kept; for example, Sale becomes S.
                internationalDocumentation.InvReasonForExport = exportReason.Substring(0, 1);
            }

            // Any result other than Y or N leaves CarrierBillDutyTaxTo as it was.
            if (billDutiesTaxTo == "Y")
            {
                shipRequest.ShipmentInformation.CarrierBillDutyTaxTo = "SHIPPER";
            }
            else if (billDutiesTaxTo == "N")
            {
                shipRequest.ShipmentInformation.CarrierBillDutyTaxTo = "RECIPIENT";
            }

            // For DHL the invoice discount and charge totals are always cleared, whatever earlier
            // steps set.
            internationalDocumentation.InvoiceDiscount = null;
            internationalDocumentation.InvChargesFreight = null;
            internationalDocumentation.InvChargesInsurance = null;
            internationalDocumentation.InvoiceChargesOther = null;
            internationalDocumentation.InvoiceLineTotal = null;
        }

        private void PerformNAFTATransformation(Configuration.Entities.SLInternationalDocumentation internationalDocumentation)
        {
            if (isProduceNAFTA)
            {
                internationalDocumentation.IsNAFTAStr = "true";
                // The blanket period starts on the local current date and ends 60 days later, both
                // as yyyy-MM-dd. When NAFTA is off, both dates become empty strings.
                internationalDocumentation.NAFTABlanketPeriodStart = System.DateTime.Now.ToString("yyyy-MM-dd");
                internationalDocumentation.NAFTABlanketPeriodEnd = System.DateTime.Now.AddDays(60d).ToString("yyyy-MM-dd");

            }
            else
            {
                internationalDocumentation.IsNAFTAStr = "false";
                internationalDocumentation.NAFTABlanketPeriodStart = "";
                internationalDocumentation.NAFTABlanketPeriodEnd = "";
            }
        }

        private void PerformEEITransformation(Configuration.Entities.SLInternationalDocumentation internationalDocumentation)
        {

        }

        internal override void PerformCarrierspecificNaftaTransformation()
        {
            // Domestic requests keep their NAFTA fields as they are.
            if (!shipRequest.IsInternational)
                return;

            var internationalDocumentation = shipRequest.InternationalDocumentation;

            PerformNAFTATransformation(internationalDocumentation);
        }
        public override void SetCreateInvoice()
        {
            // this is a dependancy - as designed, nafta for dhl effects what SetCreateInvoice() sets -
            // PerformCarrierspecificNaftaTransformation() if called after SetCreateInvoice() can cause nafta to be set to true when the its back in shipconfirm
            // related to SL-18602  
            if (isCommercialInvoice)
            {
                // Uses the flag cached by InitializeConfigurationFields: C when a commercial
                // invoice is configured, P otherwise.
                shipRequest.InternationalDocumentation.IsCreateAnInvoiceStr = "C";
            }
            else
            {
                shipRequest.InternationalDocumentation.IsCreateAnInvoiceStr = "P";
            }
        }
    }
}
