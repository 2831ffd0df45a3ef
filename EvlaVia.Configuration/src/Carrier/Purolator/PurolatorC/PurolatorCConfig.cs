/*
 * Root of the PurolatorC settings, building the GeneralSetup, SpecialService and
 * InternationalDocuments groups in the constructor. Each group reads and writes Config on every
 * access, so replacing a group object through its setter leaves the stored values unchanged.
 */
using EvlaVia.Configuration.Carrier.Purolator.PurolatorC.GeneralSetup;
using EvlaVia.Configuration.Carrier.Purolator.PurolatorC.InternationalDocuments;
using EvlaVia.Configuration.Carrier.Purolator.PurolatorC.SpecialServices;

namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC
{
    public class PurolatorCConfig
    {
        public PurolatorCConfig()
        {
            GeneralSetup = new GeneralSetupConfig();
            SpecialService = new SpecialServices.SpecialServiceConfig();
            InternationalDocuments = new InternationalDocumentsConfig();
        }

        public GeneralSetupConfig GeneralSetup { get; set; }

        public SpecialServiceConfig SpecialService { get; set; }

        public InternationalDocumentsConfig InternationalDocuments { get; set; }
    }
}
