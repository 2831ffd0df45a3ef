using kgGlobal = EvlaVia.Configuration.Config.Carrier.Banyan.GeneralSetup;

namespace EvlaVia.Library.Transformers.Inbound.Banyan
{
	public class BanyanGeneralTransformer : GeneralTransformer
	{
		internal override void InitializeConfigurationFields()
		{
		}
		internal override void CarrierSpecificTransformation()
		{
			if (!string.IsNullOrWhiteSpace(kgGlobal.APIOptions.BillingID))
			{
				string billingId = Expressions.FormulaHelper.GetStringResult(kgGlobal.APIOptions.BillingID, shipRequest);
				if (billingId != string.Empty)
				{
					shipRequest.ShipmentInformation.GLCode = billingId;
				}
			}
		}
	}
}
