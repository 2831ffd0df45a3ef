namespace EvlaVia.Configuration.Carrier.UPS.SpecialServices
{
    /// <summary>
    /// Represents the DeclaredValue Config .
    /// </summary>
    public class DeclaredValue
    {
        /// <summary>
        /// InsureShipmentIfPropName
        /// </summary>
        private string InsureShipmentIfPropName = "UPSSpecialServicesDeclaredValueInsureShipmentIf";
        private string BillShipperAccountIfPropName = "UPSSpecialServicesDeclaredValueBillShipperAccountIf";
        private string InsuranceAmountPropName = "UPSSpecialServicesDeclaredValueInsuranceAmount";
        private string UseAlternateInsurerIfPropName = "UPSSpecialServicesDeclaredValueUseAlternateInsurerIf";
        private string AlternateInsuranceFeePropName = "UPSSpecialServicesDeclaredValueAlternateInsuranceFee";

        /// <summary>
        /// Gets or sets the InsureShipmentIf.
        /// </summary>
        public string InsureShipmentIf
        {
            get { return Config.GetKeyValue(InsureShipmentIfPropName, ""); }
            set { Config.SetKeyValue(InsureShipmentIfPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the BillShipperAccountIf.
        /// </summary>
        public string BillShipperAccountIf
        {
            get { return Config.GetKeyValue(BillShipperAccountIfPropName, ""); }
            set { Config.SetKeyValue(BillShipperAccountIfPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the InsuranceAmount.
        /// </summary>
        public string InsuranceAmount
        {
            get { return Config.GetKeyValue(InsuranceAmountPropName, ""); }
            set { Config.SetKeyValue(InsuranceAmountPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the UseAlternateInsurerIf.
        /// </summary>
        public string UseAlternateInsurerIf
        {
            get { return Config.GetKeyValue(UseAlternateInsurerIfPropName, ""); }
            set { Config.SetKeyValue(UseAlternateInsurerIfPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the AlternateInsuranceFee.
        /// </summary>
        public string AlternateInsuranceFee
        {
            get { return Config.GetKeyValue(AlternateInsuranceFeePropName, ""); }
            set { Config.SetKeyValue(AlternateInsuranceFeePropName, value, false); }
        }
    }
}
