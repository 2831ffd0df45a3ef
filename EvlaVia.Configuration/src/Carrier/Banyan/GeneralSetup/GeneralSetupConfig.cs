/*
 * Groups the Banyan shipment, API, instruction and dock settings, creating each in the
 * constructor. ShipmentOptions here resolves to the Banyan type in this namespace.
 */
using System.Configuration;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Carrier.Banyan.GeneralSetup
{
    public class GeneralSetupConfig
    {
        public GeneralSetupConfig()
        {
			ShipmentOptions = new ShipmentOptions();
			APIOptions = new APIOptions();
			Instructions = new Instructions();
			Dock = new Dock();
		}
		public ShipmentOptions ShipmentOptions { get; set; }
		public APIOptions APIOptions { get; set; }
		public Instructions Instructions { get; set; }
		public Dock Dock { get; set; }
	}
}
