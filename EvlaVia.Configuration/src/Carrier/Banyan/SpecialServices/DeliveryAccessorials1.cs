/*
 * Keeps four delivery accessorial conditions (appointment, sort and segregate, inside delivery and
 * trade-show delivery) as keyed text values in Config. Each has an empty fallback and is re-read
 * on every access.
 */
using System.Configuration;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Carrier.Banyan.SpecialServices
{
    public class DeliveryAccessorials1
    {
		/// <summary>
		/// The key strings here begin with FedEx. The string alone fixes where the value is stored,
		/// so changing it leaves saved values unread.
		/// </summary>
		private string AppointmentRequiredIfPropName = "FedExSpecialServicesDeliveryAccessorials1AppointmentRequiredIf";
		public string AppointmentRequiredIf
		{
			get { return Config.GetKeyValue(AppointmentRequiredIfPropName, ""); }
			set { Config.SetKeyValue(AppointmentRequiredIfPropName, value, false); }
		}
		private string SortSegregateIfPropName = "FedExSpecialServicesDeliveryAccessorials1SortSegregateIf";
		public string SortSegregateIf
		{
			get { return Config.GetKeyValue(SortSegregateIfPropName, ""); }
			set { Config.SetKeyValue(SortSegregateIfPropName, value, false); }
		}
		private string InsideDeliveryIfPropName = "FedExSpecialServicesDeliveryAccessorials1InsideDeliveryIf";
		public string InsideDeliveryIf
		{
			get { return Config.GetKeyValue(InsideDeliveryIfPropName, ""); }
			set { Config.SetKeyValue(InsideDeliveryIfPropName, value, false); }
		}
		private string TradeShowDeliveryIfPropName = "FedExSpecialServicesDeliveryAccessorials1TradeShowDeliveryIf";
		public string TradeShowDeliveryIf
		{
			get { return Config.GetKeyValue(TradeShowDeliveryIfPropName, ""); }
			set { Config.SetKeyValue(TradeShowDeliveryIfPropName, value, false); }
		}
    }
}
