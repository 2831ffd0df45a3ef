/*
 * Groups the shipment, API, instruction and dock settings; the constructor creates each part, so
 * none is null until a caller replaces one through its public setter.
 */
namespace EvlaVia.Configuration.Carrier.SwanLeap.GeneralSetup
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
