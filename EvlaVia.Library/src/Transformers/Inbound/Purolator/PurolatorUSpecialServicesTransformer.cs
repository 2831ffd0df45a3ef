using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.Purolator
{
    public class PurolatorUSpecialServicesTransformer : SpecialServicesTransfomer
    {
        private bool isBillCollect;

        internal override void InitializeConfigurationFields()
        {
            var general = Config.Carrier.Purolator.PurolatorU.SpecialServices.General;
            isInsureShipment = FormulaHelper.GetBooleanResult(general.InsureShipmentIf, shipRequest);
            isSignatureRequired = FormulaHelper.GetBooleanResult(general.SignatureRequiredIf, shipRequest);
            isBillCollect = FormulaHelper.GetBooleanResult(general.BillCollectIf, shipRequest);
            isThirdParty = FormulaHelper.GetBooleanResult(general.BillThirdPartyIf, shipRequest);
            billingAccount = FormulaHelper.GetStringResult(general.BillingAccount, shipRequest, isConvertToUpper: true);
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            bool isCollect = (isBillCollect || isThirdParty) && !(isFreeFreightTakesPrecedence && shipRequest.ShipmentInformation.IsFreeFreight);
            shipRequest.ShipmentInformation.FreightPayTerms = (isCollect ? PurolatorFreightPayTerms.Collect : PurolatorFreightPayTerms.Prepaid).ToString();
            if (isCollect && !string.IsNullOrWhiteSpace(billingAccount))
            {
                shipRequest.ShipmentInformation.FreightPayAccount = billingAccount;
            }

            if (isSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmSig = true;
            }
        }

        internal override void PerformCODTermsTransformation()
        {
        }
    }
}
