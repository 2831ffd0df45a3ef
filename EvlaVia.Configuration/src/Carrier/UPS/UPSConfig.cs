using EvlaVia.Configuration.Carrier.UPS.GeneralSetup;
using EvlaVia.Configuration.Carrier.UPS.SpecialServices;
using EvlaVia.Configuration.Carrier.UPS.InternationalDocuments;
using EvlaVia.Configuration.Carrier.UPS.InternationalCompliance;

namespace EvlaVia.Configuration.Carrier.UPS
{
    /// <summary>
    /// Represents the UPS carrier configuration.
    /// </summary>
    public class UPSConfig
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UPSConfig()
        {
            GeneralSetup = new GeneralSetupConfig();
            SpecialService = new SpecialServiceConfig();
            InternationalDocuments = new InternationalDocumentsConfig();
            InternationalCompliance = new InternationalComplianceConfig();
        }

        /// <summary>
        /// Gets or sets the UPS GeneralSetup configuration.
        /// </summary>
        public GeneralSetupConfig GeneralSetup { get; set; }

        /// <summary>
        /// Gets or sets the Ups SpecialService configuration.
        /// </summary>
        public SpecialServiceConfig SpecialService { get; set; }

        /// <summary>
        /// Gets or sets the InternationalDocuments configuration.
        /// </summary>
        public InternationalDocumentsConfig InternationalDocuments { get; set; }

        /// <summary>
        /// Gets or sets the InternationalCompliance configuration.
        /// </summary>
        public InternationalComplianceConfig InternationalCompliance { get; set; }
    }
}
