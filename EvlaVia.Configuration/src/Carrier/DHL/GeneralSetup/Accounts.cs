/*
 * Stores whether an alternate account is fixed and which account that is, both persisted through
 * Config.
 */
using System;

namespace EvlaVia.Configuration.Carrier.DHL.GeneralSetup
{
    public class Accounts
    {
        string IsFixedAlternateAccountPropName = "DHLGeneralSetupAccountsIsFixedAlternateAccount";
        /// <summary>
        /// The flag text parses as true only for "true" in any case; blank, missing or other text
        /// is false, and the setter writes "True" or "False".
        /// </summary>
        public bool IsFixedAlternateAccount
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedAlternateAccountPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsFixedAlternateAccountPropName, value.ToString()); }
        }


        string AlternateAccountPropName = "DHLGeneralSetupAccountsAlternateAccount";
        /// <summary>
        /// The account string is saved independently of the flag.
        /// </summary>
        public string AlternateAccount
        {
            get { return Config.GetKeyValue(AlternateAccountPropName, ""); }
            set { Config.SetKeyValue(AlternateAccountPropName, value); }
        }
    }
}
