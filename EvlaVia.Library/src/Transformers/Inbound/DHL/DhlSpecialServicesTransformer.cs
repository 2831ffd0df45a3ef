/*
 * Turns DHL configuration formulas into carrier codes on the ship request: freight pay terms,
 * residential delivery, signature, Saturday delivery and declared-value insurance.
 * InitializeConfigurationFields evaluates every formula once into base-class fields, and
 * PerformCarrierSpecificTransformation then applies freight terms, general options and declared
 * value in that order. Declared value goes either to carrier insurance or to alternate insurance,
 * split across parcels and rounded up to whole hundreds.
 */
using System;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;

namespace EvlaVia.Library.Transformers.Inbound.DHL
{
	public class DhlSpecialServicesTransformer : SpecialServicesTransfomer
	{
		private static EvlaVia.Configuration.Carrier.DHL.SpecialServices.SpecialServiceConfig SpecialService => Config.Carrier.DHL.SpecialService;
		internal override void InitializeConfigurationFields()
		{
			string billRecipientExpn = SpecialService.FreightPaymentTerms.BillRecipientIf;
			isBillRecipient = Expressions.FormulaHelper.GetBooleanResult(billRecipientExpn, shipRequest);

			string billThirdPartyExpn = SpecialService.FreightPaymentTerms.Bill3rdPartyIf;
			isThirdParty = Expressions.FormulaHelper.GetBooleanResult(billThirdPartyExpn, shipRequest);

			string billingAccountNoExpn = SpecialService.FreightPaymentTerms.BillingAccount;
			billingAccount = Expressions.FormulaHelper.GetStringResult(billingAccountNoExpn, shipRequest);

			string useAlternateInsurerIfExpn = SpecialService.DeclaredValue.UseAlternateInsurerIf;
			isUseAlternateInsurer = Expressions.FormulaHelper.GetBooleanResult(useAlternateInsurerIfExpn, shipRequest);

			string insuredShipmentIfExpn = SpecialService.DeclaredValue.InsureShipmentIf;
			isInsureShipment = Expressions.FormulaHelper.GetBooleanResult(insuredShipmentIfExpn, shipRequest);

			string insuranceAmountExpn = SpecialService.DeclaredValue.InsuranceAmount;
			insuranceAmount = Expressions.FormulaHelper.GetNullableDoubleResult(insuranceAmountExpn, shipRequest);

			string isResidentialdelExpn = SpecialService.General.ResidentialDeliveryIf;
			isResidentialDelivery = Expressions.FormulaHelper.GetBooleanResult(isResidentialdelExpn, shipRequest);

			string isDeliConfirmSignExpn = SpecialService.General.SignatureRequiredIf;
			isSignatureRequired = Expressions.FormulaHelper.GetBooleanResult(isDeliConfirmSignExpn, shipRequest);
		}
		internal override void PerformCarrierSpecificTransformation()
		{
			PerformFreightTermsTransformation();
			PerformGeneralTransformation();
			PerformDeclareValueTransformation();
		}
		void PerformFreightTermsTransformation()
		{
			// Third party is checked before bill recipient, so with both true the terms are T;
			// with neither they are S, and free freight below can reset them to S.
			if (isThirdParty)
			{
				shipRequest.ShipmentInformation.CarrierFreightPayTerms = DHLFreightPayTerms.T.ToString();
			}
			else if (isBillRecipient)
			{
				shipRequest.ShipmentInformation.CarrierFreightPayTerms = DHLFreightPayTerms.R.ToString();
			}
			else
			{
				shipRequest.ShipmentInformation.CarrierFreightPayTerms = DHLFreightPayTerms.S.ToString();
			}

			if (isFreeFreightTakesPrecedence && shipRequest.ShipmentInformation.IsFreeFreight)
			{
				shipRequest.ShipmentInformation.CarrierFreightPayTerms = DHLFreightPayTerms.S.ToString();
			}
		}
		void PerformDeclareValueTransformation()
		{
			// Nothing is written, including per-parcel values, unless the shipment is insured; the
			// alternate insurer flag alone has no effect.
			if (!isInsureShipment)
				return;
			if (isInsureShipment)
			{
				shipRequest.ShipmentInformation.IsCarrierDv = true;
				shipRequest.ShipmentInformation.IsCarrierDvStr = "531";
				shipRequest.ShipmentInformation.DvAmount = Convert.ToDouble(insuranceAmount);
			}
			// With an alternate insurer the shipment carries both the carrier and the alternate
			// declared-value fields, while each parcel gets only the alternate ones.
			if (isUseAlternateInsurer)
			{
				shipRequest.ShipmentInformation.AltDvAmount = Convert.ToDouble(insuranceAmount);
				shipRequest.ShipmentInformation.IsAltDv = true;
				shipRequest.ShipmentInformation.IsAltDvStr = "Y";
			}

			// The total is divided evenly and rounded up per parcel: 1050 over 2 parcels gives
			// 1050/200 = 5.25, ceiling 6, so 600 each; with no parcels the loop does nothing.
			for (int i = 0; i < shipRequest.Parcels.Count; i++)
			{
				Configuration.Entities.Parcel package = shipRequest.Parcels.ElementAt(i);
				if (!isUseAlternateInsurer)
				{
					// If we are using the declare value, we round up each package value to the nearest hundred (CEILING)
					double declareValueAmount = Convert.ToDouble(insuranceAmount / (100 * shipRequest.Parcels.Count));
					package.DvAmount = Math.Ceiling(declareValueAmount) * 100;
					package.IsCarrierDV = true;
				}
				else
				{
					// We round this value up to the nearest hundreds of whole numbers (CEILING)
					double alternateDeclareValueAmount = Convert.ToDouble(insuranceAmount / (100 * shipRequest.Parcels.Count));
					package.AltDvAmount = Math.Ceiling(alternateDeclareValueAmount) * 100;
					package.Reference3 = package.AltDvAmount.ToString();

					// Set the rate if a fee is assigned to alternate insurer
					double alternateFeePercent;
					// The fee is a percentage of the parcel's alternate amount, e.g. 600 at fee
					// 0.5 gives a charge of 3; an unparsable fee leaves AltDvCharge unchanged.
					if (double.TryParse(SpecialService.DeclaredValue.AlternateInsuranceFee, out alternateFeePercent))
					{
						package.AltDvCharge = package.AltDvAmount / 100 * alternateFeePercent;
					}
					package.IsAltDV = true;
				}
			}
		}
		void PerformGeneralTransformation()
		{
			// Both the ship-to and the shipment carry the RES marker; false leaves each existing
			// value.
			if (isResidentialDelivery)
			{
				shipRequest.ShipTo.IsResidentialStr = "RES";
				shipRequest.ShipmentInformation.IsResidentialStr = "RES";
			}

			if (isSignatureRequired)
			{
				shipRequest.ShipmentInformation.IsDelConfirmSigStr = "533";
			}

			// We now rely on the "OffersSatDelivery" service option to control the setting of satDel
			if (shipRequest.CarrierService.IsOffersSatDelivery)
			{
				// Saturday delivery depends only on the carrier service, not on any formula
				// evaluated in InitializeConfigurationFields.
				shipRequest.ShipmentInformation.IsSaturdayDel = true;
				shipRequest.ShipmentInformation.IsSaturdayDelStr = "529";
			}
		}
		internal override void PerformCODTermsTransformation()
		{
		}
	}
}
