using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Carrier.UPS.SpecialServices;

namespace EvlaVia.Configuration.Carrier.USPS.SpecialServices
{
    /// <summary>
    /// Represents the SpecialService Config .
    /// </summary>
    public class SpecialServiceConfig
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SpecialServiceConfig()
        {
            DeclaredValue = new DeclaredValue();
            General = new General();
            CODTerms = new CODTerms();
        }

        /// <summary>
        /// Gets or sets the DeclaredValue configuration.
        /// </summary>
        public DeclaredValue DeclaredValue { get; set; }
        /// <summary>
        /// Gets or sets the General configuration.
        /// </summary>
        public General General { get; set; }
        /// <summary>
        /// Gets or sets the CODTerms configuration.
        /// </summary>
        public CODTerms CODTerms { get; set; }
    }
}
