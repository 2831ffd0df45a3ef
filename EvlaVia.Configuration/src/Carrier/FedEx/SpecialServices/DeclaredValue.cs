/*
 * Holds the express carrier's declared-value options as four text settings in the shared key-value
 * store: when to insure, the amount, when to use an alternate insurer, and its fee. Each is read
 * and written unchanged.
 */
namespace EvlaVia.Configuration.Carrier.FedEx.SpecialServices
{
    public class DeclaredValue
    {
        private string InsureShipmentIfPropName = "FedExSpecialServicesDeclaredValueInsureShipmentIf";
        private string InsuranceAmountPropName = "FedExSpecialServicesDeclaredValueInsuranceAmount";
        private string UseAlternateInsurerIfPropName = "FedExSpecialServicesDeclaredValueUseAlternateInsurerIf";
        private string AlternateInsuranceFeePropName = "FedExSpecialServicesDeclaredValueAlternateInsuranceFee";

        /// <summary>
        /// A text setting rather than a flag, so nothing here turns it into true or false.
        /// </summary>
        public string InsureShipmentIf
        {
            get { return Config.GetKeyValue(InsureShipmentIfPropName, ""); }
            set { Config.SetKeyValue(InsureShipmentIfPropName, value); }
        }

        public string InsuranceAmount
        {
            get { return Config.GetKeyValue(InsuranceAmountPropName, ""); }
            set { Config.SetKeyValue(InsuranceAmountPropName, value); }
        }

        public string UseAlternateInsurerIf
        {
            get { return Config.GetKeyValue(UseAlternateInsurerIfPropName, ""); }
            set { Config.SetKeyValue(UseAlternateInsurerIfPropName, value); }
        }

        /// <summary>
        /// Kept as text, with no numeric parsing or range check here.
        /// </summary>
        public string AlternateInsuranceFee
        {
            get { return Config.GetKeyValue(AlternateInsuranceFeePropName, ""); }
            set { Config.SetKeyValue(AlternateInsuranceFeePropName, value); }
        }
    }
}
