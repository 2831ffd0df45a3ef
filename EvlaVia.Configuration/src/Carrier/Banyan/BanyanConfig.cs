/*
 * Groups Banyan settings into general-setup and special-service parts, both built in the
 * constructor so neither is null unless a setter replaces it.
 */
using EvlaVia.Configuration.Carrier.Banyan.GeneralSetup;
using EvlaVia.Configuration.Carrier.Banyan.SpecialServices;

namespace EvlaVia.Configuration.Carrier.Banyan
{
    public class BanyanConfig
    {
        public BanyanConfig()
        {
            GeneralSetup = new GeneralSetupConfig();            
            SpecialService = new SpecialServiceConfig();            
        }
        public GeneralSetupConfig GeneralSetup { get; set; }
        public SpecialServiceConfig SpecialService { get; set; }        
    }
}
