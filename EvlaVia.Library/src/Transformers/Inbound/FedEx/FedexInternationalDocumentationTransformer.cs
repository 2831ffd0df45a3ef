/*
 * Fills the FedEx-specific fields of a ship request's international documentation.
 * InitializeConfigurationFields reads the FedEx commercial invoice, NAFTA and EEI settings into
 * inherited fields. It evaluates some of them against shipRequest at that point and leaves others
 * raw, so it depends on shipRequest already being set. PerformCarrierSpecificTransformation does
 * nothing for domestic requests and otherwise runs the commercial invoice, NAFTA and EEI steps in
 * that order on the request's InternationalDocumentation.
 * PerformCarrierspecificNaftaTransformation repeats only the NAFTA step, and SetCreateInvoice sets
 * the invoice flag text.
 */
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.FedEx
{
    using Common.Enums;
    using Configuration.Entities;

    public class FedexInternationalDocumentationTransformer : InternationalDocumentationTransformer
    {
        #region [Overriden Methods]

        internal override void InitializeConfigurationFields()
        {
            // The payee for duties and taxes is resolved here, once, from its expression. The
            // result drives both the carrier text and the numeric code set in the commercial
            // invoice step.
            string billToType = Configuration.Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.BillDutyTaxTo;
            billDutiesTaxTo = FormulaHelper.GetStringResult(billToType, shipRequest);
            isCommercialInvoice = Configuration.Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice;

            isImporterSameAsShipTo = Configuration.Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.IsImporterSameAsShipTo;
            // Terms of sale stay as the raw setting because the commercial invoice step needs both
            // the raw text and its evaluated result.
            termsOfSale = Configuration.Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.TermsOfSale;
            currencyCode = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.CurrencyCode, shipRequest);
            additionalComments = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.AdditionalComments, shipRequest);

            produceNAFTAField = Configuration.Config.Carrier.FedEx.InternationalDocuments.NAFTA.ProduceNAFTAIf;
            // The NAFTA decision is evaluated now, so later calls to the NAFTA step reuse this
            // boolean rather than evaluating the expression again.
            isProduceNAFTA = FormulaHelper.GetBooleanResult(produceNAFTAField, shipRequest);
            producerDocument = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FedEx.InternationalDocuments.NAFTA.ProducerDocument, shipRequest);
            netCost = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FedEx.InternationalDocuments.NAFTA.NetCost, shipRequest);

            // Filing method and consignee type are kept as display text and translated to codes in
            // the EEI step.
            fillingMethod = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.FillingMethod;
            partiesToTransaction = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.PartiesToTransaction;
            isRoutedTransaction = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.IsRoutedTransaction;

            isConsigneeSameAsShipTo = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.IsConsigneeSameAsShipTo;
            ultimateConsigneeType = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.UltimateConsigneeType;
            isEmailNotification = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.IsEmailNotification;
            emailAddress = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.EmailAddress;
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            // Domestic requests return before InternationalDocumentation is touched.
            if (!shipRequest.IsInternational)
            {
                return;
            }

            SLInternationalDocumentation internationalDocumentation = shipRequest.InternationalDocumentation;
            PerformCommercialInvoiceTransformation(internationalDocumentation);
            PerformNAFTATransformation(internationalDocumentation);
            PerformEEITransformation(internationalDocumentation);
        }

        private void PerformCommercialInvoiceTransformation(SLInternationalDocumentation internationalDocumentation)
        {
            if (isImporterSameAsShipTo)
            {
                internationalDocumentation.IsInvImporterSameAsShipToStr = "True";
            }
            else
            {
                internationalDocumentation.IsInvImporterSameAsShipToStr = "No";
            }

            // The evaluated terms are stored first. When the raw setting begins with "static
            // values." in any case and the result is non-empty, only its first character is kept,
            // so a result of "Xyz" becomes "X".
            var termOfSale = FormulaHelper.GetStringResult(termsOfSale, shipRequest);
            internationalDocumentation.InvTermsOfSale = termOfSale;

            if (termsOfSale.ToLower().StartsWith("static values.") && termOfSale.Length > 0)
            {
                internationalDocumentation.InvTermsOfSale = termOfSale.Substring(0, 1);
            }

            // Reason for export is set to code "02" with text "Sale" and the declaration statement
            // is cleared, regardless of configuration.
            internationalDocumentation.InvReasonForExport = "02";
            internationalDocumentation.InvReasonForExportStr = "Sale";
            internationalDocumentation.InvDeclStatement = null;

            // The evaluated payee text is kept as is. Exact, case-sensitive matches map to codes:
            // "Shipper" to "1", "Recipient" to "2" and "ThirdParty" to "3"; any other text leaves
            // BillDutyTaxTo unchanged.
            shipRequest.ShipmentInformation.CarrierBillDutyTaxTo = billDutiesTaxTo;

            if (billDutiesTaxTo == "Shipper")
            {
                shipRequest.ShipmentInformation.BillDutyTaxTo = "1";
            }
            else if (billDutiesTaxTo == "Recipient")
            {
                shipRequest.ShipmentInformation.BillDutyTaxTo = "2";
            }
            else if (billDutiesTaxTo == "ThirdParty")
            {
                shipRequest.ShipmentInformation.BillDutyTaxTo = "3";
            }

            // Discount, charges and line total are cleared to null on every pass of this step.
            internationalDocumentation.InvoiceDiscount = null;
            internationalDocumentation.InvChargesFreight = null;
            internationalDocumentation.InvChargesInsurance = null;
            internationalDocumentation.InvoiceChargesOther = null;
            internationalDocumentation.InvoiceLineTotal = null;
        }

        private void PerformNAFTATransformation(SLInternationalDocumentation internationalDocumentation)
        {
            // Uses the flag evaluated during initialization, written as "True" or "No".
            if (isProduceNAFTA)
            {
                internationalDocumentation.IsNAFTAStr = "True";
            }
            else
            {
                internationalDocumentation.IsNAFTAStr = "No";
            }
        }

        private void PerformEEITransformation(SLInternationalDocumentation internationalDocumentation)
        {
            // Text is matched exactly to codes "1" through "5". Text that matches no case,
            // including a difference in case or spacing, leaves EEIFilingMethod as it was.
            switch (fillingMethod)
            {
                case "No EEI Required":
                    internationalDocumentation.EEIFilingMethod = "1";
                    break;

                case "I have already filed an EEI":
                    internationalDocumentation.EEIFilingMethod = "2";
                    break;

                case "I want to file using AES Direct":
                    internationalDocumentation.EEIFilingMethod = "3";
                    break;

                case "I want FedEx to file as my agent":
                    internationalDocumentation.EEIFilingMethod = "4";
                    break;

                case "I will file an EEI Post-Departure":
                    internationalDocumentation.EEIFilingMethod = "5";
                    break;
            }

            if (isRoutedTransaction)
            {
                internationalDocumentation.EEIRoutedTransaction = "True";
            }
            else
            {
                internationalDocumentation.EEIRoutedTransaction = "No";
            }

            if (isConsigneeSameAsShipTo)
            {
                internationalDocumentation.EEIConsigneeSameAsShipTo = "True";
            }
            else
            {
                internationalDocumentation.EEIConsigneeSameAsShipTo = "No";
            }

            // Follows the same rule as the filing method: four consignee types map to codes "1"
            // through "4", and anything else leaves EEIConsigneeType unchanged.
            switch (ultimateConsigneeType)
            {
                case "Direct Consumer":
                    internationalDocumentation.EEIConsigneeType = "1";
                    break;

                case "Government Entity":
                    internationalDocumentation.EEIConsigneeType = "2";
                    break;

                case "Reseller":
                    internationalDocumentation.EEIConsigneeType = "3";
                    break;

                case "Other/Unknown":
                    internationalDocumentation.EEIConsigneeType = "4";
                    break;
            }

            // This reads the documentation's own IsEEINotification value, not the
            // isEmailNotification setting loaded during initialization.
            if (internationalDocumentation.IsEEINotification)
            {
                internationalDocumentation.IsEEINotificationStr = "True";
            }
            else
            {
                internationalDocumentation.IsEEINotificationStr = "No";
            }
        }

        internal override void PerformCarrierspecificNaftaTransformation()
        {
            // Uses the same international guard as the full transformation, so a domestic request
            // is left untouched.
            if (!shipRequest.IsInternational)
            {
                return;
            }

            SLInternationalDocumentation internationalDocumentation = shipRequest.InternationalDocumentation;
            PerformNAFTATransformation(internationalDocumentation);
        }

        public override void SetCreateInvoice()
        {
            // Uses the commercial invoice setting loaded during initialization, written as "True"
            // or "No".
            if (isCommercialInvoice)
            {
                shipRequest.InternationalDocumentation.IsCreateAnInvoiceStr = "True";
            }
            else
            {
                shipRequest.InternationalDocumentation.IsCreateAnInvoiceStr = "No";
            }
        }
        #endregion
    }
}
