/*
 * Fills the shipment GL code from Banyan's billing-ID formula, which is evaluated against the ship
 * request only when the formula is configured.
 */
using EvlaVia.Configuration;

namespace EvlaVia.Library.Transformers.Inbound.Banyan
{
	public class BanyanGeneralTransformer : GeneralTransformer
	{
		private static EvlaVia.Configuration.Carrier.Banyan.GeneralSetup.GeneralSetupConfig GeneralSetup => Config.Carrier.Banyan.GeneralSetup;
		internal override void InitializeConfigurationFields()
		{
		}
		internal override void CarrierSpecificTransformation()
		{
			if (!string.IsNullOrWhiteSpace(GeneralSetup.APIOptions.BillingID))
			{
				string billingId = Expressions.FormulaHelper.GetStringResult(GeneralSetup.APIOptions.BillingID, shipRequest);
				// An empty result leaves whatever GLCode the request already carries.
				if (billingId != string.Empty)
				{
					shipRequest.ShipmentInformation.GLCode = billingId;
				}
			}
		}
	}
}
