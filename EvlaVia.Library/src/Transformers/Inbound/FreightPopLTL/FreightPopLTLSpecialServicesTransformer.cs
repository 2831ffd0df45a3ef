using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.FreightPopLTL
{
    public class FreightPopLTLSpecialServicesTransformer : SpecialServicesTransfomer
    {
        internal override void InitializeConfigurationFields()
        {
            var terms = Config.Carrier.FreightPop.SpecialService.FreightPaymentTerms;
            isBillRecipient = FormulaHelper.GetBooleanResult(terms.BillRecipientIf, shipRequest);
            isConsignee = FormulaHelper.GetBooleanResult(terms.BillConsigneeIf, shipRequest);
            isThirdParty = FormulaHelper.GetBooleanResult(terms.Bill3rdPartyIf, shipRequest);
            isResidentialDelivery = FormulaHelper.GetBooleanResult(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.ResidentialDeliveryIf, shipRequest);
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            FreightPayTerms terms = FreightPayTerms.Sender;
            if (isConsignee)
                terms = FreightPayTerms.Consignee;
            else if (isThirdParty)
                terms = FreightPayTerms.ThirdParty;
            else if (isBillRecipient)
                terms = FreightPayTerms.Recipient;
            if (isFreeFreightTakesPrecedence && shipRequest.ShipmentInformation.IsFreeFreight)
                terms = FreightPayTerms.Sender;
            shipRequest.ShipmentInformation.FreightPayTerms = terms.ToString();
            shipRequest.ShipmentInformation.CarrierFreightPayTerms = ((int)terms).ToString();

            if (isResidentialDelivery)
            {
                shipRequest.ShipTo.IsResidentialStr = "Y";
            }
        }

        internal override void PerformCODTermsTransformation()
        {
        }
    }
}
