/*
 * Settings root in the SwanLeap namespace, which builds the GeneralSetup and SpecialService
 * sections in its constructor so both are non-null until a caller replaces them through the public
 * setters.
 */
using EvlaVia.Configuration.Carrier.SwanLeap.GeneralSetup;
using EvlaVia.Configuration.Carrier.SwanLeap.SpecialServices;

namespace EvlaVia.Configuration.Carrier.SwanLeap
{
    public class EvneRoConfig
    {
        public EvneRoConfig()
        {
            GeneralSetup = new GeneralSetup.GeneralSetupConfig();
            SpecialService = new SpecialServices.SpecialServiceConfig();
        }
        public EvlaVia.Configuration.Carrier.SwanLeap.GeneralSetup.GeneralSetupConfig GeneralSetup
        {
            get; set;   
        }
        public EvlaVia.Configuration.Carrier.SwanLeap.SpecialServices.SpecialServiceConfig SpecialService
        {
            get; set;
        }
    }
}
