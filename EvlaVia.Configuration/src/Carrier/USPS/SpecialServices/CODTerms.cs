namespace EvlaVia.Configuration.Carrier.USPS.SpecialServices
{
    /// <summary>
    /// Represents the CODTerms Config .
    /// </summary>
    public class CODTerms
    {
        /// <summary>
        /// CODIfPropName
        /// </summary>
        private string CODIfPropName = "USPSSpecialServicesCODTermsCODIf";
        private string CODAmountPropName = "USPSSpecialServicesCODTermsCODAmount";

        /// <summary>
        /// Gets or sets the CODIf.
        /// </summary>
        public string COD
        {
            get { return Config.GetKeyValue(CODIfPropName, ""); }
            set { Config.SetKeyValue(CODIfPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the CODAmount.
        /// </summary>
        public string CODAmount
        {
            get { return Config.GetKeyValue(CODAmountPropName, ""); }
            set { Config.SetKeyValue(CODAmountPropName, value, false); }
        }
    }
}
