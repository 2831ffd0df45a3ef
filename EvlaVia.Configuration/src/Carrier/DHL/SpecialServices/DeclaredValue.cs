/*
 * Keeps declared-value settings as plain strings: conditions for insuring, billing the shipper's
 * account or using an alternate insurer, plus an insurance amount and an alternate insurance fee.
 * Each access reads or writes Config directly.
 */
namespace EvlaVia.Configuration.Carrier.DHL.SpecialServices
{
    public class DeclaredValue
    {
        string InsureShipmentIfPropName = "DHLSpecialServicesDeclaredValueInsureShipmentIf";
        /// <summary>
        /// Condition values ending in If are opaque text here; nothing evaluates them, so
        /// interpreting them is left to callers.
        /// </summary>
        public string InsureShipmentIf
        {
            get { return Config.GetKeyValue(InsureShipmentIfPropName, ""); }
            set { Config.SetKeyValue(InsureShipmentIfPropName, value); }
        }


        string BillShipperAccountIfPropName = "DHLSpecialServicesDeclaredValueBillShipperAccountIf";
        public string BillShipperAccountIf
        {
            get { return Config.GetKeyValue(BillShipperAccountIfPropName, ""); }
            set { Config.SetKeyValue(BillShipperAccountIfPropName, value); }
        }


        string InsuranceAmountPropName = "DHLSpecialServicesDeclaredValueInsuranceAmount";
        public string InsuranceAmount
        {
            get { return Config.GetKeyValue(InsuranceAmountPropName, ""); }
            set { Config.SetKeyValue(InsuranceAmountPropName, value); }
        }


        string UseAlternateInsurerIfPropName = "DHLSpecialServicesDeclaredValueUseAlternateInsurerIf";
        public string UseAlternateInsurerIf
        {
            get { return Config.GetKeyValue(UseAlternateInsurerIfPropName, ""); }
            set { Config.SetKeyValue(UseAlternateInsurerIfPropName, value); }
        }

        string AlternateInsuranceFeePropName = "DHLSpecialServicesDeclaredValueAlternateInsuranceFee";
        /// <summary>
        /// Fee and amount are text; "12.00" and "12" are stored as given, with no conversion.
        /// </summary>
        public string AlternateInsuranceFee
        {
            get { return Config.GetKeyValue(AlternateInsuranceFeePropName, ""); }
            set { Config.SetKeyValue(AlternateInsuranceFeePropName, value); }
        }
    }
}
