/*
 * Maps UPS cash-on-delivery terms onto fixed configuration keys, so every property read or write
 * goes straight to Config.GetKeyValue or Config.SetKeyValue and the object itself holds no values.
 * The string properties return the stored text with an empty fallback. The two Val properties fall
 * back to the FromAccount option name. The two flag properties convert between bool and stored
 * text. Amounts stay as strings with no numeric parsing here.
 */
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.SpecialServices
{
    /// <summary>
    /// Represents the CODTerms Config .
    /// </summary>
    public class CODTerms
    {
        /// <summary>
        /// UnsecuredStandardPropName
        /// </summary>
        private string UnsecuredStandardPropName = "UPSSpecialServicesCODTermsUnsecuredStandard";
        /// <summary>
        /// Each key name is prefixed by carrier and section, which keeps these entries apart from
        /// the USPS CODTerms keys that share the same property names.
        /// </summary>
        private string SecuredCashierCheckPropName = "UPSSpecialServicesCODTermsSecuredCashierCheck";
        private string UnsecuredStandardValPropName = "UPSSpecialServicesCODTermsUnsecuredStandardVal";
        private string SecuredCashierCheckValPropName = "UPSSpecialServicesCODTermsSecuredCashierCheckVal";
        private string IsUnsecuredStandardAddShippingChargesPropName = "UPSSpecialServicesCODTermsIsUnsecuredStandardAddShippingCharges";
        private string IsSecuredStandardAddShippingChargesPropName = "UPSSpecialServicesCODTermsIsSecuredStandardAddShippingCharges";
        private string CODAmountPropName = "UPSSpecialServicesCODTermsCODAmount";

        /// <summary>
        /// Gets or sets the UnsecuredStandard.
        /// </summary>
        public string UnsecuredStandard
        {
            get { return Config.GetKeyValue(UnsecuredStandardPropName, ""); }
            set { Config.SetKeyValue(UnsecuredStandardPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the SecuredCashierCheck.
        /// </summary>
        public string SecuredCashierCheck
        {
            get { return Config.GetKeyValue(SecuredCashierCheckPropName, ""); }
            set { Config.SetKeyValue(SecuredCashierCheckPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the UnsecuredStandardVal.
        /// </summary>
        public string UnsecuredStandardVal
        {
            // The fallback is the enum member name from ToString, so an unset key reads as
            // FromAccount rather than empty.
            get { return Config.GetKeyValue(UnsecuredStandardValPropName, CODTermsOptions.FromAccount.ToString()); }
            set { Config.SetKeyValue(UnsecuredStandardValPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the SecuredCashierCheckVal.
        /// </summary>
        public string SecuredCashierCheckVal
        {
            get { return Config.GetKeyValue(SecuredCashierCheckValPropName, CODTermsOptions.FromAccount.ToString()); }
            set { Config.SetKeyValue(SecuredCashierCheckValPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the IsUnsecuredStandardAddShippingCharges.
        /// </summary>
        public bool IsUnsecuredStandardAddShippingCharges
        {
            get
            {
                string val = Config.GetKeyValue(IsUnsecuredStandardAddShippingChargesPropName, "");
                // A missing or whitespace-only value means false.
                if (string.IsNullOrWhiteSpace(val)) { return false; }
                // The comparison ignores case through ToLower, so the True written by the setter,
                // or TRUE, reads as true; any other text, such as yes or 1, reads as false.
                if (val.ToLower() == "true") { return true; } else { return false; }
            }
            // Stores bool.ToString output, True or False, which the getter above turns back into
            // the same bool.
            set { Config.SetKeyValue(IsUnsecuredStandardAddShippingChargesPropName, value.ToString(), false); }
        }
        /// <summary>
        /// Gets or sets the IsSecuredStandardAddShippingCharges.
        /// </summary>
        public bool IsSecuredStandardAddShippingCharges
        {
            get
            {
                string val = Config.GetKeyValue(IsSecuredStandardAddShippingChargesPropName, "");
                // Same parse as the unsecured flag: blank text, or anything that does not spell
                // true, gives false.
                if (string.IsNullOrWhiteSpace(val)) { return false; }
                if (val.ToLower() == "true") { return true; } else { return false; }
            }
            set { Config.SetKeyValue(IsSecuredStandardAddShippingChargesPropName, value.ToString(), false); }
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
