using EvlaVia.Configuration.Carrier.Banyan;
using EvlaVia.Configuration.Carrier.DHL;
using EvlaVia.Configuration.Carrier.FedEx;
using EvlaVia.Configuration.Carrier.FreightPOP;
using EvlaVia.Configuration.Carrier.Generic;
using EvlaVia.Configuration.Carrier.LTL;
using EvlaVia.Configuration.Carrier.Purolator;
using EvlaVia.Configuration.Carrier.Redwood;
using EvlaVia.Configuration.Carrier.SpeeDee;
using EvlaVia.Configuration.Carrier.SpeeDeePortal;
using EvlaVia.Configuration.Carrier.SwanLeap;
using EvlaVia.Configuration.Carrier.UPS;
using EvlaVia.Configuration.Carrier.USPS;

namespace EvlaVia.Configuration.Carrier
{
    /// <summary>
    /// Represents the carrier configuration settings.
    /// </summary>
    public class CarrierConfig
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CarrierConfig()
        {
            Banyan = new BanyanConfig();
            FedEx = new FedExConfig();
            UPS = new UPSConfig();
            USPS = new USPSConfig();
            Purolator = new PurolatorConfig();
            DHL = new DHLConfig();
            SwanLeapLTL = new EvneRoConfig();
            SpeeDee = new SpeeDeeConfig();
            LTL = new LTLConfig();
            Generic = new GenericConfig();
            FreightPop = new FreightPopConfig();
            Redwood = new RedwoodConfig();
            SpeeDeePortal = new SpeeDeePortalConfig();
        }

        /// <summary>
        /// Gets or sets the Banyan carrier configuration.
        /// </summary>        
        public BanyanConfig Banyan { get; set; }

        /// <summary>
        /// Gets or sets the FedEx carrier configuration.
        /// </summary>        
        public FedExConfig FedEx { get; set; }

        /// <summary>
        /// Gets or sets the UPS carrier configuration.
        /// </summary>        
        public UPSConfig UPS { get; set; }

        /// <summary>
        /// Gets or sets the USPS carrier configuration.
        /// </summary>        
        public USPSConfig USPS { get; set; }

        /// <summary>
        /// Gets or sets the Purolator carrier configuration.
        /// </summary>        
        public PurolatorConfig Purolator { get; set; }

        /// <summary>
        /// Gets or sets the DHL carrier configuration.
        /// </summary>        
        public DHLConfig DHL { get; set; }

        /// <summary>
        /// Gets or sets the EvneRoLTL.
        /// </summary>
        public EvneRoConfig SwanLeapLTL { get; set; }

        /// <summary>
        /// Gets or sets the Speed-Dee LTL carrier configuration.
        /// </summary>
        public SpeeDeeConfig SpeeDee { get; set; }

        /// <summary>
        /// Gets or sets the LTL carrier configuration.
        /// </summary>
        public LTLConfig LTL { get; set; }
        

        public GenericConfig Generic { get; set; }
        
        public FreightPopConfig FreightPop { get; set; }
        public RedwoodConfig Redwood { get; set; }
        
        public SpeeDeePortalConfig SpeeDeePortal { get; set; }
    }
}
