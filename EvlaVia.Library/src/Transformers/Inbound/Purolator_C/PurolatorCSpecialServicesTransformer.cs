using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.Purolator_C
{
    public class PurolatorCSpecialServicesTransformer : SpecialServicesTransfomer
    {
        internal override void InitializeConfigurationFields()
        {
            var specialService = Config.Carrier.Purolator.PurolatorC.SpecialService;
            isBillRecipient = FormulaHelper.GetBooleanResult(specialService.FreightPaymentTerms.BillRecipientIf, shipRequest);
            isThirdParty = FormulaHelper.GetBooleanResult(specialService.FreightPaymentTerms.Bill3rdPartyIf, shipRequest);
            isConsignee = FormulaHelper.GetBooleanResult(specialService.FreightPaymentTerms.BillConsigneeIf, shipRequest);
            billingAccount = FormulaHelper.GetStringResult(specialService.FreightPaymentTerms.BillingAccount, shipRequest, isConvertToUpper: true);

            isSignatureRequired = FormulaHelper.GetBooleanResult(specialService.General.SignatureRequiredIf, shipRequest);
            isResidentialDelivery = FormulaHelper.GetBooleanResult(specialService.General.ResidentialDeliveryIf, shipRequest);
            isInsureShipment = FormulaHelper.GetBooleanResult(specialService.General.InsureShipmentIf, shipRequest);
            insuranceAmount = FormulaHelper.GetNullableDoubleResult(specialService.General.InsuranceAmount, shipRequest);
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            FreightPayTerms terms = FreightPayTerms.Sender;
            string carrierTerms = PurolatorCFreightPayTerms.S.ToString();
            if (isThirdParty)
            {
                terms = FreightPayTerms.ThirdParty;
                carrierTerms = ((int)PurolatorCFreightPayTerms.ThirdParty).ToString();
            }
            else if (isBillRecipient || isConsignee)
            {
                terms = FreightPayTerms.Recipient;
                carrierTerms = PurolatorCFreightPayTerms.R.ToString();
            }
            if (isFreeFreightTakesPrecedence && shipRequest.ShipmentInformation.IsFreeFreight)
            {
                terms = FreightPayTerms.Sender;
                carrierTerms = PurolatorCFreightPayTerms.S.ToString();
            }
            shipRequest.ShipmentInformation.FreightPayTerms = terms.ToString();
            shipRequest.ShipmentInformation.CarrierFreightPayTerms = carrierTerms;
            if (terms != FreightPayTerms.Sender && !string.IsNullOrWhiteSpace(billingAccount))
            {
                shipRequest.ShipmentInformation.FreightPayAccount = billingAccount;
            }

            if (isSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmSig = true;
            }

            if (isResidentialDelivery)
            {
                shipRequest.ShipmentInformation.IsResidential = true;
            }

            if (isInsureShipment)
            {
                shipRequest.ShipmentInformation.IsCarrierDv = true;
                shipRequest.ShipmentInformation.DvAmount = Convert.ToDouble(insuranceAmount);
            }
        }

        internal override void PerformCODTermsTransformation()
        {
        }
    }
}
