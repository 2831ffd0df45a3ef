/*
 * Groups the Redwood shipment, API, instruction and dock option sets, creating all four in the
 * constructor so each property is non-null on a new instance; the public setters let a caller
 * replace any whole set.
 */
namespace EvlaVia.Configuration.Carrier.Redwood.GeneralSetup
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
