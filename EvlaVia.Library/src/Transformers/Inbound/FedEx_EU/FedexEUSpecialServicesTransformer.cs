namespace EvlaVia.Library.Transformers.Inbound.FedEx_EU
{
    using System;
    using System.Globalization;
    using EvlaVia.Common.Enums;
    using EvlaVia.Configuration;
    using EvlaVia.Expressions;

    public class FedexEUSpecialServicesTransformer : SpecialServicesTransfomer
    {
        internal override void InitializeConfigurationFields()
        {
            string billRecipientExpression = Config.Carrier.FedEx.SpecialService.FreightPaymentTerms.BillRecipientIf;
            isBillRecipient = FormulaHelper.GetBooleanResult(billRecipientExpression, shipRequest);

            string billConsigneeExpression = Config.Carrier.FedEx.SpecialService.FreightPaymentTerms.BillConsigneeIf;
            isConsignee = FormulaHelper.GetBooleanResult(billConsigneeExpression, shipRequest);

            string bill3rdExpression = Config.Carrier.FedEx.SpecialService.FreightPaymentTerms.Bill3rdPartyIf;
            isThirdParty = FormulaHelper.GetBooleanResult(bill3rdExpression, shipRequest);

            string billingAccountExpression = Config.Carrier.FedEx.SpecialService.FreightPaymentTerms.BillingAccount;
            billingAccount = FormulaHelper.GetStringResult(billingAccountExpression, shipRequest);

            string residentialExpression = Config.Carrier.FedEx.SpecialService.General.ResidentialDeliveryIf;
            isResidentialDelivery = FormulaHelper.GetBooleanResult(residentialExpression, shipRequest);

            string directSignatureExpression = Config.Carrier.FedEx.SpecialService.General.DirectSignatureRequiredIf;
            isSignatureRequired = FormulaHelper.GetBooleanResult(directSignatureExpression, shipRequest);

            string adultSignatureExpression = Config.Carrier.FedEx.SpecialService.General.AdultSignatureRequiredIf;
            isAdultSignatureRequired = FormulaHelper.GetBooleanResult(adultSignatureExpression, shipRequest);

            string noSignatureExpression = Config.Carrier.FedEx.SpecialService.General.IndirectSignatureRequiredIf;
            isNoSignatureRequired = FormulaHelper.GetBooleanResult(noSignatureExpression, shipRequest);

            string isInsureShipmentExpression = Config.Carrier.FedEx.SpecialService.DeclaredValue.InsureShipmentIf;
            isInsureShipment = FormulaHelper.GetBooleanResult(isInsureShipmentExpression, shipRequest);

            string insuranceAmountExpression = Config.Carrier.FedEx.SpecialService.DeclaredValue.InsuranceAmount;
            insuranceAmount = FormulaHelper.GetNullableDoubleResult(insuranceAmountExpression, shipRequest);

            string alternateInsurerExpression = Config.Carrier.FedEx.SpecialService.DeclaredValue.UseAlternateInsurerIf;
            isUseAlternateInsurer = FormulaHelper.GetBooleanResult(alternateInsurerExpression, shipRequest);

            string codUnsecuredLocationExpression = Config.Carrier.FedEx.SpecialService.CODTerms.UnsecuredStandard;
            isCodUnsecuredStandard = FormulaHelper.GetBooleanResult(codUnsecuredLocationExpression, shipRequest);

            string codSecuredLocationExpression = Config.Carrier.FedEx.SpecialService.CODTerms.SecuredCashierCheck;
            isCodSecuredCashOnly = FormulaHelper.GetBooleanResult(codSecuredLocationExpression, shipRequest);

            string amountExpression = Config.Carrier.FedEx.SpecialService.CODTerms.CODAmount;
            codAmount = FormulaHelper.GetNullableDoubleResult(amountExpression, shipRequest);
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            PerformFreightTermsTransformation();
            PerformGeneralTransformation();
            PerformDeclareValueTransformation();

            if (shipRequest.ShipmentInformation.IsResidential && shipRequest.ShipmentInformation.ServiceCode == "92")
            {
                shipRequest.ShipmentInformation.ServiceCode = "90";
            }

            if (shipRequest.ShipmentInformation.IsFreeFreight && shipRequest.ShipmentInformation.IsCOD)
            {
                shipRequest.ShipmentInformation.IsAddShippingCharges = false;
                shipRequest.ShipmentInformation.IsAddShippingChargesStr = "0";
            }

            ReturnShipmentTransformation();
            ReplaceZeroWeightInParcels();

        }

        private void ReturnShipmentTransformation()
        {
            if (!shipRequest.IsReturnShipment) { return; }

            string itemDescriptionExpression = Config.Carrier.FedEx.SpecialService.ReturnOptions.ItemDescription;
            shipRequest.ShipmentInformation.ItemDescription = FormulaHelper.GetStringResult(itemDescriptionExpression, shipRequest);

            string emailLabelExpression = Config.Carrier.FedEx.SpecialService.ReturnOptions.EmailLabelTo;
            shipRequest.ShipmentInformation.EmailLabelTo = FormulaHelper.GetStringResult(emailLabelExpression, shipRequest);

            string emailMessageExpression = Config.Carrier.FedEx.SpecialService.ReturnOptions.EmailReturnMessage;
            shipRequest.ShipmentInformation.EmailReturnMessage = FormulaHelper.GetStringResult(emailMessageExpression, shipRequest);

            string expirationDateDayString = Config.Carrier.FedEx.SpecialService.ReturnOptions.ExpirationDate;
            if (int.TryParse(expirationDateDayString, out int days))
            {
                if (days > 0)
                {
                    shipRequest.ShipmentInformation.ExpirationDate = string.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", DateTime.Today.AddDays(days));
                }
            }
        }

        private void PerformFreightTermsTransformation()
        {
            if (isBillRecipient)
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms = Convert.ToInt32(FedExFreightPayTerms.BillRecipient).ToString();
            }
            else if (isThirdParty)
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms = Convert.ToInt32(FedExFreightPayTerms.ThirdParty).ToString();
            }
            else if (isConsignee)
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms = Convert.ToInt32(FedExFreightPayTerms.BillRecipient).ToString();
            }
            else
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms = Convert.ToInt32(FedExFreightPayTerms.BillSender).ToString();
            }

            if(isFreeFreightTakesPrecedence && shipRequest.ShipmentInformation.IsFreeFreight)
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms = Convert.ToInt32(FedExFreightPayTerms.BillSender).ToString();
            }
        }

        private void PerformGeneralTransformation()
        {
            if (isResidentialDelivery)
            {
                shipRequest.ShipmentInformation.IsResidentialStr = "True";
            }

            if (isAdultSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmAdultSigStr = shipRequest.ShipmentInformation.DelConfirmationOption = "4";
            }
            else if (isSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmDirectSigStr = shipRequest.ShipmentInformation.DelConfirmationOption = "3";
            }
            else if (isNoSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmIndirectSigStr = shipRequest.ShipmentInformation.DelConfirmationOption = "2";
            }

        }

        internal override void PerformCODTermsTransformation()
        {
            bool isSurcharge = false;
            bool isCodMoreThanZero = isCodSecuredCashOnly || isCodUnsecuredStandard;
            bool isGround = shipRequest.ShipmentInformation.ServiceCode == "92" || shipRequest.ShipmentInformation.ServiceCode == "90";

            if (!isCodMoreThanZero)
            {
                return;
            }

            shipRequest.ShipmentInformation.IsCOD = true;
            shipRequest.ShipmentInformation.IsCODStr = "True";
            var tempCODAmount = codAmount.HasValue ? Convert.ToDouble(codAmount) : 0;
            shipRequest.ShipmentInformation.CODAmount = isGround ? (tempCODAmount / shipRequest.Parcels.Count) : tempCODAmount;

            if (isCodSecuredCashOnly)
            {
                shipRequest.ShipmentInformation.CODType = "2";
                isSurcharge = Config.Carrier.FedEx.SpecialService.CODTerms.IsSecuredCashierShippingCharges;
            }
            else if (isCodUnsecuredStandard)
            {
                shipRequest.ShipmentInformation.CODType = "1";
                isSurcharge = Config.Carrier.FedEx.SpecialService.CODTerms.IsUnsecuredStandardAddShippingCharges;
            }

            // Electronic COD
            string electronicCODExp = Config.Carrier.FedEx.SpecialService.CODTerms.ElectronicCOD;
            if (!string.IsNullOrWhiteSpace(electronicCODExp))
            {
                shipRequest.ShipmentInformation.IsElecCOD = FormulaHelper.GetBooleanResult(electronicCODExp, shipRequest);
                if (shipRequest.ShipmentInformation.IsElecCOD)
                {
                    shipRequest.ShipmentInformation.IsElecCODStr = "True";
                }
            }

            if (isSurcharge && !isThirdParty)
            {
                shipRequest.ShipmentInformation.IsAddShippingCharges = true;
                shipRequest.ShipmentInformation.IsAddShippingChargesStr = isGround ? "8" : "9";
            }
        }

        private void PerformDeclareValueTransformation()
        {
            if (!isInsureShipment)
            {
                return;
            }

            // DV for each parcel is the DV amount divided by parcel count, rounded up to the nearest hundred
            shipRequest.ShipmentInformation.DvAmount = Convert.ToDouble(insuranceAmount);
            shipRequest.ShipmentInformation.IsCarrierDv = true;
            shipRequest.ShipmentInformation.IsCarrierDvStr = "True";
            foreach (var parcel in shipRequest.Parcels)
            {
                parcel.DvAmount = Math.Ceiling(Convert.ToDouble(insuranceAmount / (100 * shipRequest.Parcels.Count))) * 100;
            }
        }

        private void ReplaceZeroWeightInParcels()
        {
            foreach (var parcel in shipRequest.Parcels)
            {
                if (parcel.ParActualWeight != null)
                {
                    parcel.ParActualWeight = parcel.ParActualWeight > 0 ? parcel.ParActualWeight : 1;
                }
                else
                {
                    parcel.ParActualWeight = 1;
                }
            }
        }
    }
}
