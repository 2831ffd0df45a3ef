/*
 * Keeps Banyan freight payment conditions (bill recipient, bill third party, bill consignee) and a
 * contact email as keyed text values in Config with empty fallbacks.
 */
using System.Configuration;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Carrier.Banyan.SpecialServices
{
    public class FreightPaymentTerms
    {
		/// <summary>
		/// The three billing conditions are stored separately, and nothing here stops more than one
		/// from being set at once, so callers decide precedence.
		/// </summary>
		private string BillRecipientIfPropName = "BanyanSpecialServicesFreightPaymentTermsBillRecipientIf";
		public string BillRecipientIf
		{
			get { return Config.GetKeyValue(BillRecipientIfPropName, ""); }
			set { Config.SetKeyValue(BillRecipientIfPropName, value, false); }
		}
		private string Bill3rdPartyIfPropName = "BanyanSpecialServicesFreightPaymentTermsBill3rdPartyIf";
		public string Bill3rdPartyIf
		{
			get { return Config.GetKeyValue(Bill3rdPartyIfPropName, ""); }
			set { Config.SetKeyValue(Bill3rdPartyIfPropName, value, false); }
		}
		private string BillConsigneeIfPropName = "BanyanSpecialServicesFreightPaymentTermsBillConsigneeIf";
		public string BillConsigneeIf
		{
			get { return Config.GetKeyValue(BillConsigneeIfPropName, ""); }
			set { Config.SetKeyValue(BillConsigneeIfPropName, value, false); }
		}
		/// <summary>
		/// Stored as given, with no format check here.
		/// </summary>
		private string ContactEmailPropName = "BanyanSpecialServicesFreightPaymentTermsContactEmail";
		public string ContactEmail
		{
			get { return Config.GetKeyValue(ContactEmailPropName, ""); }
			set { Config.SetKeyValue(ContactEmailPropName, value, false); }
		}
    }
}
