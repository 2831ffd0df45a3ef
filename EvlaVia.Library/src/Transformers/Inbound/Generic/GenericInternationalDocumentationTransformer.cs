using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.Generic
{
    public class GenericInternationalDocumentationTransformer : InternationalDocumentationTransformer
    {
        internal override void InitializeConfigurationFields()
        {
            var documents = Config.Carrier.Generic.International;
            billDutiesTaxTo = FormulaHelper.GetStringResult(documents.CommercialInvoice.BillDutyTaxTo, shipRequest);
            isCommercialInvoice = documents.CommercialInvoice.IsCreateCommercialInvoice;
            isImporterSameAsShipTo = documents.CommercialInvoice.IsImporterSameAsShipTo;
            termsOfSale = documents.CommercialInvoice.TermsOfSale;
            currencyCode = FormulaHelper.GetStringResult(documents.CommercialInvoice.CurrencyCode, shipRequest);
            additionalComments = FormulaHelper.GetStringResult(documents.EEIHeader.AdditionalComments, shipRequest);
            produceNAFTAField = documents.NAFTA.ProduceNAFTAIf;
            isProduceNAFTA = FormulaHelper.GetBooleanResult(produceNAFTAField, shipRequest);
            producerDocument = FormulaHelper.GetStringResult(documents.NAFTA.ProducerDocument, shipRequest);
            fillingMethod = documents.EEIHeader.FillingMethod;
            partiesToTransaction = documents.EEIHeader.PartiesToTransaction;
            isRoutedTransaction = documents.EEIHeader.IsRoutedTransaction;
            isConsigneeSameAsShipTo = documents.EEIHeader.IsConsigneeSameAsShipTo;
            ultimateConsigneeType = documents.EEIHeader.UltimateConsigneeType;
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            var documentation = shipRequest.InternationalDocumentation;
            documentation.IsInvImporterSameAsShipTo = isImporterSameAsShipTo;
            documentation.InvTermsOfSale = termsOfSale;
            documentation.InvCN22CurrCode = currencyCode;
            documentation.InvAdditionalComments = additionalComments;
            documentation.DescOfGoods = FormulaHelper.GetStringResult(Config.Carrier.Generic.International.CommercialInvoice.DescOfGoods, shipRequest);
            shipRequest.ShipmentInformation.CarrierBillDutyTaxTo = billDutiesTaxTo;
            documentation.EEIFilingMethod = fillingMethod;
            documentation.EEIPartiesTransaction = partiesToTransaction;
            documentation.EEIRoutedTransaction = isRoutedTransaction ? "Y" : "N";
            documentation.EEIConsigneeSameAsShipTo = isConsigneeSameAsShipTo ? "Y" : "N";
            documentation.EEIConsigneeType = ultimateConsigneeType;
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
