using System;
using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.SpeeDee
{
    public class SpeeDeeSpecialServicesTransformer : SpecialServicesTransfomer
    {
        internal override void InitializeConfigurationFields()
        {
            var general = Config.Carrier.SpeeDee.SpecialServices.General;
            isInsureShipment = FormulaHelper.GetBooleanResult(general.InsureShipmentIf, shipRequest);
            insuranceAmount = FormulaHelper.GetNullableDoubleResult(general.InsureAmount, shipRequest);
            isCodUnsecuredStandard = FormulaHelper.GetBooleanResult(general.CODIf, shipRequest);
            isCodSecuredCashOnly = FormulaHelper.GetBooleanResult(general.SecuredCODIf, shipRequest);
            codAmount = FormulaHelper.GetNullableDoubleResult(general.CODAmount, shipRequest);
            isNoSignatureRequired = FormulaHelper.GetBooleanResult(general.IndirectDeliverySignatureIf, shipRequest);
            isSignatureRequired = FormulaHelper.GetBooleanResult(general.DirectDeliverySignatureIf, shipRequest);
            isAdultSignatureRequired = FormulaHelper.GetBooleanResult(general.AdultSignatureRequiredIf, shipRequest);
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            if (isAdultSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmAdultSig = true;
            }
            else if (isSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmDirectSig = true;
            }
            else if (isNoSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmIndirectSig = true;
            }

            if (isInsureShipment && shipRequest.Parcels.Count > 0)
            {
                foreach (var parcel in shipRequest.Parcels)
                {
                    parcel.DvAmount = Convert.ToDouble(insuranceAmount) / shipRequest.Parcels.Count;
                    parcel.IsCarrierDV = true;
                }
            }
        }

        internal override void PerformCODTermsTransformation()
        {
            if (!isCodUnsecuredStandard && !isCodSecuredCashOnly)
                return;

            shipRequest.ShipmentInformation.IsCOD = true;
            shipRequest.ShipmentInformation.CODAmount = codAmount ?? 0d;
        }
    }
}
