/*
 * Stores cash-on-delivery terms: text choices for unsecured standard and secured cashier-check
 * collection, their paired Val entries, two flags for adding shipping charges, and a COD amount.
 * All values go through Config on every access. Amounts are strings, so a value like "125.50" is
 * neither parsed nor range-checked here.
 */
using System;

namespace EvlaVia.Configuration.Carrier.DHL.SpecialServices
{
    public class CODTerms
    {
        string UnsecuredStandardPropName = "DHLSpecialServicesCODTermsUnsecuredStandard";
        /// <summary>
        /// UnsecuredStandard and UnsecuredStandardVal use distinct keys, so the choice and its
        /// value are saved and read independently; the same holds for the SecuredCashierCheck pair.
        /// </summary>
        public string UnsecuredStandard
        {
            get { return Config.GetKeyValue(UnsecuredStandardPropName, ""); }
            set { Config.SetKeyValue(UnsecuredStandardPropName, value); }
        }


        string SecuredCashierCheckPropName = "DHLSpecialServicesCODTermsSecuredCashierCheck";
        public string SecuredCashierCheck
        {
            get { return Config.GetKeyValue(SecuredCashierCheckPropName, ""); }
            set { Config.SetKeyValue(SecuredCashierCheckPropName, value); }
        }


        string UnsecuredStandardValPropName = "DHLSpecialServicesCODTermsUnsecuredStandardVal";
        public string UnsecuredStandardVal
        {
            get { return Config.GetKeyValue(UnsecuredStandardValPropName, ""); }
            set { Config.SetKeyValue(UnsecuredStandardValPropName, value); }
        }


        string SecuredCashierCheckValPropName = "DHLSpecialServicesCODTermsSecuredCashierCheckVal";
        public string SecuredCashierCheckVal
        {
            get { return Config.GetKeyValue(SecuredCashierCheckValPropName, ""); }
            set { Config.SetKeyValue(SecuredCashierCheckValPropName, value); }
        }


        string IsUnsecuredStandardAddShippingChargesPropName = "DHLSpecialServicesCODTermsIsUnsecuredStandardAddShippingCharges";
        /// <summary>
        /// Read as text: blank or missing gives false, "true" in any case gives true, and the
        /// setter writes "True" or "False".
        /// </summary>
        public bool IsUnsecuredStandardAddShippingCharges
        {
            get
            {
                var value = Config.GetKeyValue(IsUnsecuredStandardAddShippingChargesPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsUnsecuredStandardAddShippingChargesPropName, value.ToString()); }
        }


        string IsSecuredStandardAddShippingChargesPropName = "DHLSpecialServicesCODTermsIsSecuredStandardAddShippingCharges";
        /// <summary>
        /// Independent of the unsecured flag; both may be true at once, since nothing here makes
        /// them exclusive.
        /// </summary>
        public bool IsSecuredStandardAddShippingCharges
        {
            get
            {
                var value = Config.GetKeyValue(IsSecuredStandardAddShippingChargesPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsSecuredStandardAddShippingChargesPropName, value.ToString()); }
        }


        string CODAmountPropName = "DHLSpecialServicesCODTermsCODAmount";
        /// <summary>
        /// CODAmount is a separate string from the two Val entries, and no code here reconciles
        /// them.
        /// </summary>
        public string CODAmount
        {
            get { return Config.GetKeyValue(CODAmountPropName, ""); }
            set { Config.SetKeyValue(CODAmountPropName, value); }
        }

    }
}
