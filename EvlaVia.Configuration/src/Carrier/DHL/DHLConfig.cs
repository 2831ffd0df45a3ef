/*
 * Root of the carrier's settings, eagerly creating its general setup, special service and
 * international document groups. The qualified names after new are type names, so they resolve to
 * the namespaces rather than to the properties with the same names.
 */
using EvlaVia.Configuration.Carrier.DHL.GeneralSetup;
using EvlaVia.Configuration.Carrier.DHL.SpecialServices;

namespace EvlaVia.Configuration.Carrier.DHL
{
    public class DHLConfig
    {
        public DHLConfig()
        {
            GeneralSetup = new GeneralSetup.GeneralSetupConfig();
            SpecialService = new SpecialServices.SpecialServiceConfig();
            InternationalDocuments = new InternationalDocuments.InternationalDocumentsConfig();
        }

        public GeneralSetupConfig GeneralSetup { get; set; }
        public SpecialServiceConfig SpecialService { get; set; }
        public InternationalDocuments.InternationalDocumentsConfig InternationalDocuments { get; set; }
    }
}
