/*
 * Keeps the express carrier's cash-on-delivery options: three collection-type text settings, each
 * paired with a flag, plus the collect amount. Each property reads or writes the shared key-value
 * store directly. Flags are saved as bool text and read back as true only for 'true' in any case,
 * while text values pass through unchanged.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.SpecialServices
{
    public class CODTerms
    {
        private string ElectronicCODPropName = "FedExSpecialServicesCODTermsElectronicCOD";
        /// <summary>
        /// For two flags the property and key names differ: the key says FreightCharges where the
        /// property says ShippingCharges. The stored key is the part that must stay fixed.
        /// </summary>
        private string IsElectronicCODFreightChargesPropName = "FedExSpecialServicesCODTermsIsElectronicCODFreightCharges";
        private string UnsecuredStandardPropName = "FedExSpecialServicesCODTermsUnsecuredStandard";
        private string IsUnsecuredStandardFreightChargesPropName = "FedExSpecialServicesCODTermsIsUnsecuredStandardFreightCharges";
        private string SecuredCashierCheckPropName = "FedExSpecialServicesCODTermsSecuredCashierCheck";
        private string IsSecuredCashierFreightChargesPropName = "FedExSpecialServicesCODTermsIsSecuredCashierFreightCharges";
        private string CODAmountPropName = "FedExSpecialServicesCODTermsCODAmount";

        public string ElectronicCOD
        {
            get { return Config.GetKeyValue(ElectronicCODPropName, ""); }
            set { Config.SetKeyValue(ElectronicCODPropName, value); }
        }

        /// <summary>
        /// Blank or unset reads as false and the setter's 'True' lowers to 'true', while other text
        /// such as '1' reads as false.
        /// </summary>
        public bool IsElectronicCODFreightCharges
        {
            get
            {
                var value = Config.GetKeyValue(IsElectronicCODFreightChargesPropName, "");
                if (string.IsNullOrWhiteSpace(value)) return false;
                if (value.ToLower() == "true") return true;
                return false;
            }
            set { Config.SetKeyValue(IsElectronicCODFreightChargesPropName, value.ToString()); }
        }

        public string UnsecuredStandard
        {
            get { return Config.GetKeyValue(UnsecuredStandardPropName, ""); }
            set { Config.SetKeyValue(UnsecuredStandardPropName, value); }
        }

        /// <summary>
        /// Stored under the IsUnsecuredStandardFreightCharges key, with the same parsing as the
        /// electronic flag.
        /// </summary>
        public bool IsUnsecuredStandardAddShippingCharges
        {
            get
            {
                var value = Config.GetKeyValue(IsUnsecuredStandardFreightChargesPropName, "");
                if (string.IsNullOrWhiteSpace(value)) return false;
                if (value.ToLower() == "true") return true;
                return false;
            }
            set { Config.SetKeyValue(IsUnsecuredStandardFreightChargesPropName, value.ToString()); }
        }

        public string SecuredCashierCheck
        {
            get { return Config.GetKeyValue(SecuredCashierCheckPropName, ""); }
            set { Config.SetKeyValue(SecuredCashierCheckPropName, value); }
        }

        /// <summary>
        /// Stored under the IsSecuredCashierFreightCharges key, with the same text-to-bool rule.
        /// </summary>
        public bool IsSecuredCashierShippingCharges
        {
            get
            {
                var value = Config.GetKeyValue(IsSecuredCashierFreightChargesPropName, "");
                if (string.IsNullOrWhiteSpace(value)) return false;
                if (value.ToLower() == "true") return true;
                return false;
            }
            set { Config.SetKeyValue(IsSecuredCashierFreightChargesPropName, value.ToString()); }
        }

        /// <summary>
        /// Kept as text, not a number, so '100.00' and '100' are distinct stored values, and no
        /// range check is made.
        /// </summary>
        public string CODAmount
        {
            get { return Config.GetKeyValue(CODAmountPropName, ""); }
            set { Config.SetKeyValue(CODAmountPropName, value); }
        }
    }
}
