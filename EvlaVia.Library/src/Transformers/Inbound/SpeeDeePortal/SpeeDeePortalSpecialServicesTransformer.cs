/*
 * Maps the SpeeDee Portal special-service formulas onto the ship request's signature and
 * declared-value settings. InitializeConfigurationFields evaluates each formula against the ship
 * request and stores the results in fields. PerformCarrierSpecificTransformation then reads those
 * fields, so the initialization has to run first. At most one signature option is switched on, and
 * a declared value is spread across the parcels.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using System;
using System.Collections.Generic;

namespace EvlaVia.Library.Transformers.Inbound.SpeeDeePortal
{
    public class SpeeDeePortalSpecialServicesTransformer : SpecialServicesTransfomer
    {
        protected bool isIndirectSignature;
        protected bool isDirectSignature;
        

        internal override void InitializeConfigurationFields()
        {
            var specialService = Config.Carrier.SpeeDeePortal.SpecialService.General;
            isIndirectSignature = FormulaHelper.GetBooleanResult(specialService.IndirectSignatureIf, shipRequest);
            isDirectSignature = FormulaHelper.GetBooleanResult(specialService.DirectSignatureIf, shipRequest);
            isAdultSignatureRequired = FormulaHelper.GetBooleanResult(specialService.AdultSignatureIf, shipRequest);
            isInsureShipment = FormulaHelper.GetBooleanResult(specialService.DeclaredValueIf, shipRequest);
            insuranceAmount = FormulaHelper.GetNullableDoubleResult(specialService.DeclaredValueAmount, shipRequest);
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            PerformSignatureTransformation();
            PerformDeclareValueTransformation();
        }

        internal override void PerformCODTermsTransformation()
        {
            
        }
        private void PerformSignatureTransformation()
        {           
           // Adult signature takes precedence, then direct, then indirect; these flags are only
           // ever set to true here, never cleared.
           if (isAdultSignatureRequired)
            {
                shipRequest.ShipmentInformation.IsDelConfirmAdultSig = true;
            }
            else if (isDirectSignature)
            {
                shipRequest.ShipmentInformation.IsDelConfirmDirectSig = true;
            }
            else if (isIndirectSignature)
            {
                shipRequest.ShipmentInformation.IsDelConfirmIndirectSig = true;
            }     
           
        }

        private void PerformDeclareValueTransformation()
        {
            if (!isInsureShipment)
            {
                return;
            }
            // A missing amount formula result becomes 0.
            var dvAmount = insuranceAmount.GetValueOrDefault();
            shipRequest.ShipmentInformation.IsCarrierDv = true;
            shipRequest.ShipmentInformation.DvAmount = dvAmount;
            // With no parcels the loop does not run, so the division never happens.
            var totalParcels = shipRequest.Parcels.Count;

            foreach (var parcel in shipRequest.Parcels)
            {
                // Each parcel gets an even share rounded to two places, for example 100 over 3
                // parcels gives 33.33 each.
                parcel.DvAmount = Math.Round(dvAmount / totalParcels, 2);
                parcel.IsCarrierDV = true;
            } 
        }
    }
}
