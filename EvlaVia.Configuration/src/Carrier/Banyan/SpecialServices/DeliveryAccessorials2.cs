/*
 * Keeps four delivery accessorial conditions (residential, pallet jack, liftgate and NYC metro) as
 * keyed text values in Config with empty fallbacks, read on every access.
 */
using System.Configuration;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Carrier.Banyan.SpecialServices
{
    public class DeliveryAccessorials2
    {
		private string ResidentialDeliveryIfPropName = "FedExSpecialServicesDeliveryAccessorials2ResidentialDeliveryIf";
		public string ResidentialDeliveryIf
		{
			get { return Config.GetKeyValue(ResidentialDeliveryIfPropName, ""); }
			set { Config.SetKeyValue(ResidentialDeliveryIfPropName, value, false); }
		}
		/// <summary>
		/// Here and below, the key text differs from the property name. The key string, not the
		/// property name, decides where the value lives, so changing it leaves saved values unread.
		/// </summary>
		private string PalletJackRequiredIfPropName = "FedExSpecialServicesDeliveryAccessorials2SignatureRequiredIf";
		public string PalletJackRequiredIf
		{
			get { return Config.GetKeyValue(PalletJackRequiredIfPropName, ""); }
			set { Config.SetKeyValue(PalletJackRequiredIfPropName, value, false); }
		}
		private string LiftgateDeliveryIfPropName = "FedExSpecialServicesDeliveryAccessorials2AdultSignatureRequiredIf";
		public string LiftgateDeliveryIf
		{
			get { return Config.GetKeyValue(LiftgateDeliveryIfPropName, ""); }
			set { Config.SetKeyValue(LiftgateDeliveryIfPropName, value, false); }
		}
		private string NYCMetroIfPropName = "FedExSpecialServicesDeliveryAccessorials2IndirectSignatureRequiredIf";
		public string NYCMetroIf
		{
			get { return Config.GetKeyValue(NYCMetroIfPropName, ""); }
			set { Config.SetKeyValue(NYCMetroIfPropName, value, false); }
		}
	}
}
