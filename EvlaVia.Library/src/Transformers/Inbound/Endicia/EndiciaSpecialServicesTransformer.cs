/*
 * Turns the USPS special-service configuration into Endicia shipment settings on shipRequest.
 * InitializeConfigurationFields evaluates each configured rule once against shipRequest and caches
 * the results, so it must run before the transformation methods that read them.
 * PerformCarrierSpecificTransformation sets the signature-confirmation option, fills Reference1 to
 * Reference3 from printed-message formulas or the first parcel, and applies declared value.
 * PerformCODTermsTransformation separately marks the shipment as COD.
 */
using System;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.Endicia
{
    /// <summary>
    /// Summary description for EndiciaSpecialServicesTransformer
    /// </summary>
    public class EndiciaSpecialServicesTransformer : SpecialServicesTransfomer
    {
        private static EvlaVia.Configuration.Carrier.USPS.USPSConfig USPS => Config.Carrier.USPS;
        /// <summary>
        /// Comes from the restricted-delivery rule and has the lowest priority in the signature
        /// chain.
        /// </summary>
        protected bool isAdultSignatureRestricted;


        /// <summary>
        /// Evaluated printed-message text, requested in upper case; it is used only when the
        /// matching raw field below is non-empty.
        /// </summary>
        protected string printedMessage1;
        protected string printedMessage2;
        protected string printedMessage3;

        /// <summary>
        /// The raw printed-message formulas from config. Their emptiness, not the evaluated result,
        /// decides whether a reference is overwritten.
        /// </summary>
        protected string printedMessageField1;
        protected string printedMessageField2;
        protected string printedMessageField3;

      
        internal override void InitializeConfigurationFields()
        {
            string rule;

            rule = USPS.SpecialService.General.SignatureRequired;
            isSignatureRequired = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = USPS.SpecialService.General.AdultSignatureRequired;
            isAdultSignatureRequired = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = USPS.SpecialService.General.AdultSignatureRestrictedDelivery;
            isAdultSignatureRestricted = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = USPS.SpecialService.DeclaredValue.InsureShipmentIf;
            isInsureShipment = FormulaHelper.GetBooleanResult(rule, shipRequest);

            rule = USPS.SpecialService.DeclaredValue.InsuranceAmount;
            insuranceAmount = FormulaHelper.GetNullableDoubleResult(rule, shipRequest);

            printedMessageField1 = USPS.SpecialService.General.EndiciaPrintedMessage1;
            printedMessage1 = FormulaHelper.GetStringResult(printedMessageField1, shipRequest, isConvertToUpper: true);

            printedMessageField2 = USPS.SpecialService.General.EndiciaPrintedMessage2;
            printedMessage2 = FormulaHelper.GetStringResult(printedMessageField2, shipRequest, isConvertToUpper: true);

            printedMessageField3 = USPS.SpecialService.General.EndiciaPrintedMessage3;
            printedMessage3 = FormulaHelper.GetStringResult(printedMessageField3, shipRequest, isConvertToUpper: true);

            rule = USPS.SpecialService.CODTerms.COD;
            // The COD rule feeds the inherited secured-cash flag that
            // PerformCODTermsTransformation checks.
            isCodSecuredCashOnly = FormulaHelper.GetBooleanResult(rule, shipRequest);
        }

      
        internal override void PerformCarrierSpecificTransformation()
        {
            PerformGeneralTransformation();
            PerformDeclareValueTransformation();
        }

        internal override void PerformCODTermsTransformation()
        {
            // This only turns COD on; a false rule leaves IsCOD unchanged.
            if (isCodSecuredCashOnly)
                shipRequest.ShipmentInformation.IsCOD = true;
        }

        #region Private Transformation Methods

        private void PerformGeneralTransformation()
        {
            // Flags are checked in priority order and only the first true one applies: plain
            // signature, then adult signature, then restricted delivery. With none set, the
            // signature string becomes 0; the two adult branches leave that string untouched.
            if (isSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmSigStr = "1";
            }
            else if (isAdultSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmAdultSig = true;
            }
            else if (isAdultSignatureRestricted)
            {
                shipRequest.ShipmentInformation.IsDelConfirmDirectSig = true;
            }
            else
            {
                shipRequest.ShipmentInformation.IsDelConfirmSigStr = "0";
            }

            // A configured message wins over the parcel reference even if it evaluates to empty.
            // For example, with field 1 set and field 2 empty, Reference1 comes from the formula
            // and Reference2 from the first parcel.
            if (!string.IsNullOrEmpty(printedMessageField1))
            {
                shipRequest.ShipmentInformation.Reference1 = printedMessage1;
            }
            else
            {
                // This branch expects at least one parcel in shipRequest.Parcels.
                shipRequest.ShipmentInformation.Reference1 = shipRequest.Parcels.FirstOrDefault().Reference1;
            }

            if (!string.IsNullOrEmpty(printedMessageField2))
            {
                shipRequest.ShipmentInformation.Reference2 = printedMessage2;
            }
            else
            {
                shipRequest.ShipmentInformation.Reference2 = shipRequest.Parcels.FirstOrDefault().Reference2;
            }

            if (!string.IsNullOrEmpty(printedMessageField3))
            {
                shipRequest.ShipmentInformation.Reference3 = printedMessage3;
            }
            else
            {
                shipRequest.ShipmentInformation.Reference3 = shipRequest.Parcels.FirstOrDefault().Reference3;
            }
        }

        private void PerformDeclareValueTransformation()
        {
            if (!isInsureShipment)
                return;

            shipRequest.ShipmentInformation.DvAmount = Convert.ToDouble(insuranceAmount);
            shipRequest.ShipmentInformation.IsCarrierDv = true;
        }

        #endregion
    }
}
