/*
 * Root of the Redwood settings tree; the constructor only creates both sections, and because each
 * leaf reads the store itself, building the tree loads no values.
 */
namespace EvlaVia.Configuration.Carrier.Redwood
{
    using EvlaVia.Configuration.Carrier.Redwood.GeneralSetup;

    using SpecialServices;

    public class RedwoodConfig
    {
        public RedwoodConfig()
        {
            GeneralSetup = new GeneralSetupConfig();
            SpecialService = new SpecialServiceConfig();
        }

        public GeneralSetupConfig GeneralSetup { get; set; }

        public SpecialServiceConfig SpecialService { get; set; }
    }
}
