namespace EvlaVia.Configuration.Carrier.USPS.International
{
    /// <summary>
    /// Represents the USPS international configuration.
    /// </summary>
    public class USPSInternationalConfig
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public USPSInternationalConfig()
        {
            CommercialInvoice = new CommercialInvoice();
        }

        /// <summary>
        /// Gets or sets the CommercialInvoice configuration.
        /// </summary>
        public CommercialInvoice CommercialInvoice { get; set; }
    }
}
