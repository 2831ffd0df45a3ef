/*
 * Keeps the Banyan dock name and its opening, closing and pick-up times as keyed text values in
 * Config, read on every access.
 */
using System.Configuration;
using System.Linq.Expressions;
using EvlaVia.Common;

namespace EvlaVia.Configuration.Carrier.Banyan.GeneralSetup
{
    public class Dock
    {
		private string NamePropName = "BanyanGeneralSetupDockName";
		public string Name
		{
			get { return Config.GetKeyValue(NamePropName, ""); }
			set { Config.SetKeyValue(NamePropName, value, false); }
		}
		private string OpeningTimePropName = "BanyanGeneralSetupDockOpeningTime";
		/// <summary>
		/// Times are stored as free text. Nothing here parses them or checks that opening precedes
		/// closing or that pick-up falls between them.
		/// </summary>
		public string OpeningTime
		{
			get { return Config.GetKeyValue(OpeningTimePropName, ""); }
			set { Config.SetKeyValue(OpeningTimePropName, value, false); }
		}
		private string ClosingTimePropName = "BanyanGeneralSetupDockClosingTime";
		public string ClosingTime
		{
			get { return Config.GetKeyValue(ClosingTimePropName, ""); }
			set { Config.SetKeyValue(ClosingTimePropName, value, false); }
		}
		private string PickUpTimePropName = "BanyanGeneralSetupDockPickUpTime";
		public string PickUpTime
		{
			get { return Config.GetKeyValue(PickUpTimePropName, ""); }
			set { Config.SetKeyValue(PickUpTimePropName, value, false); }
		}
	}
}
