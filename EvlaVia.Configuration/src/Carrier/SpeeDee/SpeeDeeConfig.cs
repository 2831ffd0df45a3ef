/*
 * Root settings object for the SpeeDee carrier, whose constructor builds the general-setup and
 * special-services sections so callers can reach nested options at once without null checks.
 */
namespace EvlaVia.Configuration.Carrier.SpeeDee
{
    using EvlaVia.Configuration.Carrier.SpeeDee.GeneralSetup;

    using SpecialServices;

    public class SpeeDeeConfig
    {
        public SpeeDeeConfig()
        {
            GeneralSetup = new GeneralSetupConfig();
            SpecialServices = new SpecialServicesConfig();
        }

        public GeneralSetupConfig GeneralSetup { get; set; }
        
        public SpecialServicesConfig SpecialServices { get; set; }
    }
}
