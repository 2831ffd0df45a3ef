namespace EvlaVia.Configuration.Carrier.USPS.GeneralSetup
{
    /// <summary>
    /// Represents the GeneralSetupConfig Config .
    /// </summary>
    public class GeneralSetupConfig
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GeneralSetupConfig()
        {
        }
    }
}
