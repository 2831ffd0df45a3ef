/*
 * Holds a FedEx account flag and an alternate account text, both read from and written to the
 * shared Config key store on every access; nothing is cached in the object, so all instances see
 * the same values.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.GeneralSetup
{
    public class Accounts
    {
        /// <summary>
        /// Stored data is found only under this exact key text, so editing it leaves earlier saved
        /// values unread.
        /// </summary>
        private String IsFixedAlternateAccountPropName = "FedExGeneralSetupAccountsIsFixedAlternateAccount";
        public bool IsFixedAlternateAccount
        {
            get 
            {
                String IsFixedAlternateAccountData = EvlaVia.Configuration.Config.GetKeyValue(IsFixedAlternateAccountPropName, "");
                if (String.IsNullOrWhiteSpace(IsFixedAlternateAccountData))
                {
                    return false;
                }
                else
                {
                    // Text is lowercased before the match, so "True" from the setter and "TRUE"
                    // both give true, while "yes" or "1" give false.
                    if (IsFixedAlternateAccountData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(IsFixedAlternateAccountPropName, value.ToString(), false); }
        }

        private String AlternateAccountPropName = "FedExGeneralSetupAccountsAlternateAccount";
        public String AlternateAccount
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(AlternateAccountPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(AlternateAccountPropName, value, false); }
        }
    }
}
