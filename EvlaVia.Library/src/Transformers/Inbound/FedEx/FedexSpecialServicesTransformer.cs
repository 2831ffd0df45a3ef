/*
 * Turns FedEx special-service configuration rules into fields on the shared shipRequest.
 * InitializeConfigurationFields evaluates each configured formula once against shipRequest and
 * caches the results in inherited fields. PerformCarrierSpecificTransformation and
 * PerformCODTermsTransformation read only those cached flags, so initialization must come first.
 * The carrier-specific pass sets freight terms, signature and residential options and declared
 * value. It then adjusts the service code and shipping-charge flags, fills return-label fields and
 * finally makes every parcel weight positive.
 */
using System;
using System.Globalization;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.FedEx
{
    public class FedexSpecialServicesTransformer : SpecialServicesTransfomer
    {
        /// <summary>
        /// Later changes to shipRequest are not reflected in these cached results unless this
        /// method runs again.
        /// </summary>
        internal override void InitializeConfigurationFields()
        {
            string rule;

            //2.2

            rule = Config.Carrier.FedEx.SpecialService.FreightPaymentTerms.BillRecipientIf;
            isBillRecipient = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.FreightPaymentTerms.BillConsigneeIf;
            isConsignee = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.FreightPaymentTerms.Bill3rdPartyIf;
            isThirdParty = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.FreightPaymentTerms.BillingAccount;
            billingAccount = FormulaHelper.GetStringResult(rule, shipRequest, isConvertToUpper: true);

            //2.3

            rule = Config.Carrier.FedEx.SpecialService.General.ResidentialDeliveryIf;
            isResidentialDelivery = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.General.DirectSignatureRequiredIf;
            isSignatureRequired = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.General.AdultSignatureRequiredIf;
            isAdultSignatureRequired = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.General.IndirectSignatureRequiredIf;
            // The indirect-signature rule is stored in isNoSignatureRequired, which
            // PerformGeneralTransformation maps to option 2.
            isNoSignatureRequired = FormulaHelper.GetBooleanResult(rule, shipRequest);

            //2.4

            rule = Config.Carrier.FedEx.SpecialService.DeclaredValue.InsureShipmentIf;
            isInsureShipment = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.DeclaredValue.InsuranceAmount;
            // This value is nullable; a null amount becomes 0 when
            // PerformDeclareValueTransformation converts it.
            insuranceAmount = FormulaHelper.GetNullableDoubleResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.DeclaredValue.UseAlternateInsurerIf;
            isUseAlternateInsurer= FormulaHelper.GetBooleanResult(rule, shipRequest);

            //2.5

            rule = Config.Carrier.FedEx.SpecialService.CODTerms.UnsecuredStandard;
            isCodUnsecuredStandard = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.CODTerms.SecuredCashierCheck;
            isCodSecuredCashOnly = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = Config.Carrier.FedEx.SpecialService.CODTerms.CODAmount;
            // This value is nullable; PerformCODTermsTransformation treats null as 0.
            codAmount = FormulaHelper.GetNullableDoubleResult(rule, shipRequest);
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            PerformFreightTermsTransformation();
            PerformGeneralTransformation();
            PerformDeclareValueTransformation();

            // Residential shipments with service code 92 are switched to 90; other codes are left
            // alone.
            if (shipRequest.ShipmentInformation.IsResidential
                && shipRequest.ShipmentInformation.ServiceCode == "92")
            {
                shipRequest.ShipmentInformation.ServiceCode = "90";
            }

            // With free freight on a COD shipment, shipping charges are turned off. This overrides
            // any earlier setting, including one made by PerformCODTermsTransformation if it
            // already ran.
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
            // Non-return shipments keep their item description, email and expiration fields
            // unchanged.
            if (!shipRequest.IsReturnShipment)
                return;

            // Each return field comes from a formula evaluated against shipRequest, with
            // upper-case output requested.
            shipRequest.ShipmentInformation.ItemDescription = FormulaHelper.GetStringResult(Config.Carrier.FedEx.SpecialService.ReturnOptions.ItemDescription, shipRequest, isConvertToUpper: true);
            shipRequest.ShipmentInformation.EmailLabelTo = FormulaHelper.GetStringResult(Config.Carrier.FedEx.SpecialService.ReturnOptions.EmailLabelTo, shipRequest, isConvertToUpper: true);
            shipRequest.ShipmentInformation.EmailReturnMessage = FormulaHelper.GetStringResult(Config.Carrier.FedEx.SpecialService.ReturnOptions.EmailReturnMessage, shipRequest, isConvertToUpper: true);

            // The config holds a day count, not a date. For example, 30 gives today plus 30 days
            // as MM/dd/yyyy in invariant culture. A non-numeric, zero or negative value leaves
            // ExpirationDate unset here.
            if (int.TryParse(Config.Carrier.FedEx.SpecialService.ReturnOptions.ExpirationDate, out int expirationDays))
            {
                if (expirationDays > 0)
                {
                    shipRequest.ShipmentInformation.ExpirationDate = string.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", DateTime.Today.AddDays(expirationDays));
                }
            }
        }

        private void PerformFreightTermsTransformation()
        {
            // The first match wins: recipient, then third party, then consignee, which also maps
            // to BillRecipient. With none of these, the sender pays.
            if (isBillRecipient)
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms =
                    Convert.ToInt32(FedExFreightPayTerms.BillRecipient).ToString();
            }
            else if (isThirdParty)
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms =
                    Convert.ToInt32(FedExFreightPayTerms.ThirdParty).ToString();
            }
            else if (isConsignee)
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms =
                    Convert.ToInt32(FedExFreightPayTerms.BillRecipient).ToString();
            }
            else
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms =
                    Convert.ToInt32(FedExFreightPayTerms.BillSender).ToString();
            }

            // When free freight is allowed to take precedence, a free-freight shipment is billed
            // to the sender whatever the rules above chose.
            if (isFreeFreightTakesPrecedence && shipRequest.ShipmentInformation.IsFreeFreight)
            {
                shipRequest.ShipmentInformation.CarrierFreightPayTerms =
                    Convert.ToInt32(FedExFreightPayTerms.BillSender).ToString();
            }
        }

        private void PerformGeneralTransformation()
        {
            string val;

            // The string is set only when the rule is true; a false rule leaves IsResidentialStr
            // as it was.
            if (isResidentialDelivery)
            {
                shipRequest.ShipmentInformation.IsResidentialStr = "True";
            }

            // Adult signature outranks direct, which outranks indirect. The chosen code is written
            // both to its own flag string and to DelConfirmationOption; with no flag set, neither
            // field is touched.
            if (isAdultSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmAdultSigStr = shipRequest.ShipmentInformation.DelConfirmationOption = val = "4";
            }
            else if (isSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmDirectSigStr = shipRequest.ShipmentInformation.DelConfirmationOption = val = "3";
            }
            else if (isNoSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmIndirectSigStr = shipRequest.ShipmentInformation.DelConfirmationOption = val =  "2";
            }
        }

        internal override void PerformCODTermsTransformation()
        {
            bool isAddShippingCharges = false;
            bool isCodTypeSelected = isCodSecuredCashOnly || isCodUnsecuredStandard;
            // Service codes 90 and 92 count as ground, which affects how the COD amount is split
            // and which shipping-charge code is used.
            bool isGrounds = shipRequest.ShipmentInformation.ServiceCode == "90" || shipRequest.ShipmentInformation.ServiceCode == "92";

            //If we don’t enable COD, then we won’t calculate COD Amount and setup COD Type.
            if (!isCodTypeSelected)
                return;

            shipRequest.ShipmentInformation.IsCOD = true;
            shipRequest.ShipmentInformation.IsCODStr = "True";

            //For ground services COD Amount is divided by the total number of parcels, i.e. each parcel will have this one’s part of COD amount.
            double codAmount = this.codAmount.HasValue ? Convert.ToDouble(this.codAmount) : 0.0d;

            // For example, a COD amount of 100 over 4 parcels on a ground service gives 25; other
            // services keep 100.
            shipRequest.ShipmentInformation.CODAmount = isGrounds
                ? codAmount / shipRequest.Parcels.Count
                : codAmount;

            // Secured outranks unsecured when both rules are true, and each type reads its own
            // add-shipping-charges setting.
            if (isCodSecuredCashOnly)
            {
                shipRequest.ShipmentInformation.CODType = "2";
                isAddShippingCharges = Config.Carrier.FedEx.SpecialService.CODTerms.IsSecuredCashierShippingCharges;
            }
            else if (isCodUnsecuredStandard)
            {
                shipRequest.ShipmentInformation.CODType = "1";
                isAddShippingCharges = Config.Carrier.FedEx.SpecialService.CODTerms.IsUnsecuredStandardAddShippingCharges;
            }

            var isElectronicCODRule = Config.Carrier.FedEx.SpecialService.CODTerms.ElectronicCOD;

            // A blank electronic-COD rule leaves IsElecCOD untouched. A false result sets
            // IsElecCOD false but leaves IsElecCODStr as it was.
            if (!string.IsNullOrWhiteSpace(isElectronicCODRule))
            {
                shipRequest.ShipmentInformation.IsElecCOD = FormulaHelper.GetBooleanResult(isElectronicCODRule, shipRequest);

                if (shipRequest.ShipmentInformation.IsElecCOD)
                {
                    shipRequest.ShipmentInformation.IsElecCODStr = "True";
                }
            }

            // Shipping charges are not added when a third party is billed. When they are added,
            // ground uses code 8 and other services use 9.
            if (isAddShippingCharges && !isThirdParty)
            {
                shipRequest.ShipmentInformation.IsAddShippingCharges = true;
                shipRequest.ShipmentInformation.IsAddShippingChargesStr = isGrounds ? "8" : "9";
            }
        }

        private void PerformDeclareValueTransformation()
        {
            if (!isInsureShipment)
                return;

            shipRequest.ShipmentInformation.DvAmount = Convert.ToDouble(insuranceAmount);
            shipRequest.ShipmentInformation.IsCarrierDv = true;
            shipRequest.ShipmentInformation.IsCarrierDvStr = "True";

            // Every parcel gets the same share, rounded up to a whole multiple of 100.
            foreach (Parcel parcel in shipRequest.Parcels)
            {
                // For example, insuranceAmount 1050 over 2 parcels gives 1050 / 200 = 5.25, whose
                // ceiling 6 gives 600 per parcel. A null amount yields 0.
                double dvAmount = Convert.ToDouble(insuranceAmount / (100 * shipRequest.Parcels.Count));

                parcel.DvAmount = Math.Ceiling(dvAmount) * 100;
            }
        }

        private void ReplaceZeroWeightInParcels()
        {
            foreach (var parcel in shipRequest.Parcels)
            {
                // A null, zero or negative actual weight becomes 1; positive weights are kept.
                if (parcel.ParActualWeight != null)
                {
                    parcel.ParActualWeight = parcel.ParActualWeight > 0d
                        ? parcel.ParActualWeight
                        : 1d;
                }
                else
                {
                    parcel.ParActualWeight = 1d;
                }
            }
        }
    }
}
