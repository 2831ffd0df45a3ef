/*
 * Top-level settings for the express carrier, bundling the general setup, special services and
 * international documents sections. Each section is created with the config, so all three start
 * non-null.
 */
using EvlaVia.Configuration.Carrier.FedEx.GeneralSetup;
using EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments;
using EvlaVia.Configuration.Carrier.FedEx.SpecialServices;

namespace EvlaVia.Configuration.Carrier.FedEx
{
    public class FedExConfig
    {
        public GeneralSetupConfig GeneralSetup { get; set; } = new GeneralSetupConfig();
        public SpecialServiceConfig SpecialService { get; set; } = new SpecialServiceConfig();
        public InternationalDocumentsConfig InternationalDocuments { get; set; } = new InternationalDocumentsConfig();
    }
}
