using EvlaVia.Configuration.Carrier.USPS.GeneralSetup;
using EvlaVia.Configuration.Carrier.USPS.International;
using EvlaVia.Configuration.Carrier.USPS.SpecialServices;

namespace EvlaVia.Configuration.Carrier.USPS
{
    /// <summary>
    /// Represents the USPS carrier configuration.
    /// </summary>
    public class USPSConfig
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public USPSConfig()
        {
            GeneralSetup = new GeneralSetupConfig();
            SpecialService = new SpecialServiceConfig();
            International = new USPSInternationalConfig();
        }

        /// <summary>
        /// Gets or sets the USPS GeneralSetup configuration.
        /// </summary>
        public GeneralSetupConfig GeneralSetup { get; set; }

        /// <summary>
        /// Gets or sets the USPS SpecialService configuration.
        /// </summary>
        public SpecialServiceConfig SpecialService { get; set; }

        /// <summary>
        /// Gets or sets the USPS InternationalDocuments configuration.
        /// </summary>
        public USPSInternationalConfig International { get; set; }
    }
}
