/*
 * Root of the freight broker's settings: it creates the general-setup and special-services groups
 * so both can be reached, and are non-null, from one object after construction.
 */
using EvlaVia.Configuration.Carrier.FreightPOP.GeneralSetup;
using EvlaVia.Configuration.Carrier.FreightPOP.SpecialServices;


namespace EvlaVia.Configuration.Carrier.FreightPOP
{
    public class FreightPopConfig
    {
        public FreightPopConfig()
        {
            GeneralSetup = new GeneralSetupConfig();
            SpecialService = new EvlaVia.Configuration.Carrier.FreightPOP.SpecialServices.SpecialServiceConfig();
        }
        public GeneralSetupConfig GeneralSetup { get; set; }
        public SpecialServiceConfig SpecialService { get; set; }
    }
}
