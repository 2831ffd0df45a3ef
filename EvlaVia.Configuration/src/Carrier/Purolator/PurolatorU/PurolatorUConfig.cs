/*
 * Root of the PurolatorU settings. The constructor builds the GeneralSetup and SpecialServices
 * groups, which hold no data themselves and read or write Config keys on each property access.
 */
using EvlaVia.Configuration.Carrier.Purolator.PurolatorU.GeneralSetup;
using EvlaVia.Configuration.Carrier.Purolator.PurolatorU.SpecialServices;

namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorU
{
    public class PurolatorUConfig
    {
        public PurolatorUConfig()
        {
            GeneralSetup = new GeneralSetupConfig();
            SpecialServices = new SpecialServicesConfig();  
        }
        public GeneralSetupConfig GeneralSetup { get; set; }

        public SpecialServicesConfig SpecialServices { get; set; }
    }
}
