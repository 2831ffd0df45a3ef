namespace EvlaVia.Configuration.Carrier.USPS.SpecialServices
{
    /// <summary>
    /// Represents the DeclaredValue Config .
    /// </summary>
    public class DeclaredValue
    {
        /// <summary>
        /// InsureShipmentIfPropName
        /// </summary>
        private string InsureShipmentIfPropName = "USPSSpecialServicesDeclaredValueInsureShipmentIf";
        private string InsuranceAmountPropName = "USPSSpecialServicesDeclaredValueInsuranceAmount";

        /// <summary>
        /// Gets or sets the InsureShipmentIf.
        /// </summary>
        public string InsureShipmentIf
        {
            get { return Config.GetKeyValue(InsureShipmentIfPropName, ""); }
            set { Config.SetKeyValue(InsureShipmentIfPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the InsuranceAmount.
        /// </summary>
        public string InsuranceAmount
        {
            get { return Config.GetKeyValue(InsuranceAmountPropName, ""); }
            set { Config.SetKeyValue(InsuranceAmountPropName, value, false); }
        }
    }
}
