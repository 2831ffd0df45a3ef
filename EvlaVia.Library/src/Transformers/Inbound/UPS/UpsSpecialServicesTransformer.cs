using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.UPS
{
    public class UpsSpecialServicesTransformer : SpecialServicesTransfomer
    {
        internal override void InitializeConfigurationFields()
        {
            var specialService = Config.Carrier.UPS.SpecialService;

            isBillRecipient = FormulaHelper.GetBooleanResult(specialService.FreightPaymentTerms.BillRecipientIf, shipRequest);
            isConsignee = FormulaHelper.GetBooleanResult(specialService.FreightPaymentTerms.BillConsigneeIf, shipRequest);
            isThirdParty = FormulaHelper.GetBooleanResult(specialService.FreightPaymentTerms.Bill3rdPartyIf, shipRequest);
            billingAccount = FormulaHelper.GetStringResult(specialService.FreightPaymentTerms.BillingAccount, shipRequest, isConvertToUpper: true);

            isResidentialDelivery = FormulaHelper.GetBooleanResult(specialService.General.ResidentialDeliveryIf, shipRequest);
            isSignatureRequired = FormulaHelper.GetBooleanResult(specialService.General.SignatureRequiredIf, shipRequest);
            isAdultSignatureRequired = FormulaHelper.GetBooleanResult(specialService.General.AdultSignatureRequiredIf, shipRequest);
            isNoSignatureRequired = FormulaHelper.GetBooleanResult(specialService.General.NoSignatureRequiredIf, shipRequest);

            isInsureShipment = FormulaHelper.GetBooleanResult(specialService.DeclaredValue.InsureShipmentIf, shipRequest);
            insuranceAmount = FormulaHelper.GetNullableDoubleResult(specialService.DeclaredValue.InsuranceAmount, shipRequest);
            isUseAlternateInsurer = FormulaHelper.GetBooleanResult(specialService.DeclaredValue.UseAlternateInsurerIf, shipRequest);

            isCodUnsecuredStandard = FormulaHelper.GetBooleanResult(specialService.CODTerms.UnsecuredStandard, shipRequest);
            isCodSecuredCashOnly = FormulaHelper.GetBooleanResult(specialService.CODTerms.SecuredCashierCheck, shipRequest);
            codAmount = FormulaHelper.GetNullableDoubleResult(specialService.CODTerms.CODAmount, shipRequest);
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            UPSFreightPayTerms terms = UPSFreightPayTerms.SHP;
            if (isBillRecipient)
                terms = UPSFreightPayTerms.REC;
            else if (isThirdParty)
                terms = UPSFreightPayTerms.TP;
            else if (isConsignee)
                terms = UPSFreightPayTerms.CB;
            if (isFreeFreightTakesPrecedence && shipRequest.ShipmentInformation.IsFreeFreight)
                terms = UPSFreightPayTerms.SHP;
            shipRequest.ShipmentInformation.CarrierFreightPayTerms = terms.ToString();
            if (terms != UPSFreightPayTerms.SHP && !string.IsNullOrWhiteSpace(billingAccount))
            {
                shipRequest.ShipmentInformation.FreightPayAccount = billingAccount;
            }

            if (isResidentialDelivery)
            {
                shipRequest.ShipmentInformation.IsResidential = true;
                shipRequest.ShipmentInformation.IsResidentialStr = "Y";
            }

            if (isAdultSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmAdultSig = true;
                shipRequest.ShipmentInformation.IsDelConfirmAdultSigStr = "Y";
            }
            else if (isSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmSig = true;
                shipRequest.ShipmentInformation.IsDelConfirmSigStr = "Y";
            }
            else if (isNoSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmNoSig = true;
                shipRequest.ShipmentInformation.IsDelConfirmNoSigStr = "Y";
            }

            if (isInsureShipment && shipRequest.Parcels.Count > 0)
            {
                double amount = Convert.ToDouble(insuranceAmount);
                foreach (var parcel in shipRequest.Parcels)
                {
                    if (isUseAlternateInsurer)
                    {
                        parcel.AltDvAmount = amount / shipRequest.Parcels.Count;
                        parcel.IsAltDV = true;
                    }
                    else
                    {
                        parcel.DvAmount = amount / shipRequest.Parcels.Count;
                        parcel.IsCarrierDV = true;
                    }
                }
            }
        }

        internal override void PerformCODTermsTransformation()
        {
            if (!isCodSecuredCashOnly && !isCodUnsecuredStandard)
                return;

            var codTerms = Config.Carrier.UPS.SpecialService.CODTerms;
            shipRequest.ShipmentInformation.IsCOD = true;
            shipRequest.ShipmentInformation.CODAmount = codAmount ?? 0d;
            shipRequest.ShipmentInformation.CODType = isCodSecuredCashOnly ? codTerms.SecuredCashierCheckVal : codTerms.UnsecuredStandardVal;
            shipRequest.ShipmentInformation.IsAddShippingCharges = !isThirdParty &&
                (isCodSecuredCashOnly ? codTerms.IsSecuredStandardAddShippingCharges : codTerms.IsUnsecuredStandardAddShippingCharges);
        }
    }
}
