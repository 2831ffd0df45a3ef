using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.UPS
{
    public class UpsInternationalDocumentationTransformer : InternationalDocumentationTransformer
    {
        internal override void InitializeConfigurationFields()
        {
            var documents = Config.Carrier.UPS.InternationalDocuments;
            billDutiesTaxTo = FormulaHelper.GetStringResult(documents.CommercialInvoice.BillDutyTaxTo, shipRequest);
            isCommercialInvoice = documents.CommercialInvoice.IsCreateCommercialInvoice;
            isImporterSameAsShipTo = documents.CommercialInvoice.IsImporterSameAsShipTo;
            termsOfSale = documents.CommercialInvoice.TermsOfSale;
            currencyCode = FormulaHelper.GetStringResult(documents.CommercialInvoice.CurrencyCode, shipRequest);
            additionalComments = FormulaHelper.GetStringResult(documents.General.AdditionalComments, shipRequest);

            produceNAFTAField = documents.NAFTA.ProduceNAFTAIf;
            isProduceNAFTA = FormulaHelper.GetBooleanResult(produceNAFTAField, shipRequest);
            producerDocument = FormulaHelper.GetStringResult(documents.NAFTA.ProducerDocument, shipRequest);

            fillingMethod = documents.EEIHeader1.FillingMethod;
            partiesToTransaction = documents.EEIHeader1.PartiesToTransaction;
            isRoutedTransaction = documents.EEIHeader1.IsRoutedTransaction;
            isConsigneeSameAsShipTo = documents.EEIHeader2.IsConsigneeSameAsShipTo;
            ultimateConsigneeType = documents.EEIHeader2.UltimateConsigneeType;
            isEmailNotification = documents.EEIHeader2.IsEmailNotification;
            emailAddress = documents.EEIHeader2.EmailAddress;
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            var documentation = shipRequest.InternationalDocumentation;
            documentation.IsInvImporterSameAsShipTo = isImporterSameAsShipTo;
            documentation.InvTermsOfSale = termsOfSale;
            documentation.InvCN22CurrCode = currencyCode;
            documentation.InvAdditionalComments = additionalComments;
            documentation.DescOfGoods = FormulaHelper.GetStringResult(Config.Carrier.UPS.InternationalDocuments.General.DescOfGoods, shipRequest);
            shipRequest.ShipmentInformation.CarrierBillDutyTaxTo = billDutiesTaxTo;

            documentation.EEIFilingMethod = fillingMethod;
            documentation.EEIPartiesTransaction = partiesToTransaction;
            documentation.EEIRoutedTransaction = isRoutedTransaction ? "Y" : "N";
            documentation.EEIConsigneeSameAsShipTo = isConsigneeSameAsShipTo ? "Y" : "N";
            documentation.EEIConsigneeType = ultimateConsigneeType;
            documentation.IsEEINotification = isEmailNotification;
            documentation.EEINotifEmail = isEmailNotification ? emailAddress : "";
            PerformCarrierspecificNaftaTransformation();
        }

        internal override void PerformCarrierspecificNaftaTransformation()
        {
            var documentation = shipRequest.InternationalDocumentation;
            documentation.IsNAFTA = isProduceNAFTA;
            documentation.NAFTAProducer = isProduceNAFTA ? producerDocument : "";
        }
    }
}
