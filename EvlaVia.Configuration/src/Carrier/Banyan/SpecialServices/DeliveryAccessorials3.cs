/*
 * Keeps one Banyan delivery setting, the limited-access type, as keyed text in Config with an
 * empty fallback, re-read on every access.
 */
using System.Configuration;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Carrier.Banyan.SpecialServices
{
    public class DeliveryAccessorials3
    {
		private string LimitedAccessTypePropName = "BanyanSpecialServicesDeliveryAccessorials3LimitedAccessType";
		public string LimitedAccessType
		{
			get { return Config.GetKeyValue(LimitedAccessTypePropName, ""); }
			set { Config.SetKeyValue(LimitedAccessTypePropName, value, false); }
		}
	}
}
