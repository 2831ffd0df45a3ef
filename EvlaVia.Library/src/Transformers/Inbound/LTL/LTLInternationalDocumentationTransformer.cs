using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.LTL
{
    public class LTLInternationalDocumentationTransformer : InternationalDocumentationTransformer
    {
        internal override void InitializeConfigurationFields()
        {
            var documents = Config.Carrier.LTL.International;
            billDutiesTaxTo = FormulaHelper.GetStringResult(documents.CommercialInvoice.BillDutyTaxTo, shipRequest);
            isCommercialInvoice = documents.CommercialInvoice.IsCreateCommercialInvoice;
            isImporterSameAsShipTo = documents.CommercialInvoice.IsImporterSameAsShipTo;
            termsOfSale = documents.CommercialInvoice.TermsOfSale;
            currencyCode = FormulaHelper.GetStringResult(documents.CommercialInvoice.CurrencyCode, shipRequest);
            additionalComments = FormulaHelper.GetStringResult(documents.CommercialInvoice.AdditionalComments, shipRequest);
            produceNAFTAField = documents.NAFTA.ProduceNAFTAIf;
            isProduceNAFTA = FormulaHelper.GetBooleanResult(produceNAFTAField, shipRequest);
            producerDocument = FormulaHelper.GetStringResult(documents.NAFTA.ProducerDocument, shipRequest);
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            var documentation = shipRequest.InternationalDocumentation;
            documentation.IsInvImporterSameAsShipTo = isImporterSameAsShipTo;
            documentation.InvTermsOfSale = termsOfSale;
            documentation.InvCN22CurrCode = currencyCode;
            documentation.InvAdditionalComments = additionalComments;
            shipRequest.ShipmentInformation.CarrierBillDutyTaxTo = billDutiesTaxTo;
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
