/*
 * Maps Banyan freight payment and residential-delivery rules onto the ship request.
 * InitializeConfigurationFields evaluates the configured formulas into base-class flags, and
 * PerformCarrierSpecificTransformation reads those flags to set the carrier pay-terms code and the
 * ship-to residential marker, so the flags must be computed first.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;

namespace EvlaVia.Library.Transformers.Inbound.Banyan
{
	public class BanyanSpecialServicesTransformer : SpecialServicesTransfomer
	{
		private static EvlaVia.Configuration.Carrier.Banyan.SpecialServices.SpecialServiceConfig SpecialService => Config.Carrier.Banyan.SpecialService;
		internal override void InitializeConfigurationFields()
		{
			string billRecipientExpn = SpecialService.FreightPaymentTerms.BillRecipientIf;
			isBillRecipient = Expressions.FormulaHelper.GetBooleanResult(billRecipientExpn, shipRequest);

			string billConsigneeExpn = SpecialService.FreightPaymentTerms.BillConsigneeIf;
			isConsignee = Expressions.FormulaHelper.GetBooleanResult(billConsigneeExpn, shipRequest);

			string billThirdPartyExpn = SpecialService.FreightPaymentTerms.Bill3rdPartyIf;
			isThirdParty = Expressions.FormulaHelper.GetBooleanResult(billThirdPartyExpn, shipRequest);

			string isResidentialdelExpn = SpecialService.DeliveryAccessorials2.ResidentialDeliveryIf;
			isResidentialDelivery = Expressions.FormulaHelper.GetBooleanResult(isResidentialdelExpn, shipRequest);
		}
		internal override void PerformCarrierSpecificTransformation()
		{
			PerformFreightTermsTransformation();
			PerformDeliveryAccessorials1Transformation();
			PerformDeliveryAccessorials2Transformation();
		}
		/// <summary>
		/// The first true flag wins in the order consignee, third party, bill recipient; if
		/// consignee and third party are both true the terms are REC, and with none true they fall
		/// back to SHP.
		/// </summary>
		void PerformFreightTermsTransformation()
		{
			if (isConsignee)
			{
				shipRequest.ShipmentInformation.CarrierFreightPayTerms = BanyanFreightPayTerms.REC.ToString();
			}
			else if (isThirdParty)
			{
				shipRequest.ShipmentInformation.CarrierFreightPayTerms = BanyanFreightPayTerms.TP.ToString();
			}
			else if (isBillRecipient)
			{
				shipRequest.ShipmentInformation.CarrierFreightPayTerms = BanyanFreightPayTerms.CB.ToString();
			}
			else
			{
				shipRequest.ShipmentInformation.CarrierFreightPayTerms = BanyanFreightPayTerms.SHP.ToString();
			}

			// Free freight overrides any choice above, so a consignee-billed shipment still ends
			// as SHP when both this base-class switch and IsFreeFreight are set.
			if (isFreeFreightTakesPrecedence && shipRequest.ShipmentInformation.IsFreeFreight)
			{
				shipRequest.ShipmentInformation.CarrierFreightPayTerms = BanyanFreightPayTerms.SHP.ToString();
			}
		}
		void PerformDeliveryAccessorials1Transformation()
		{
		}
		void PerformDeliveryAccessorials2Transformation()
		{
			// Only a true result writes Y; false leaves the existing value.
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
