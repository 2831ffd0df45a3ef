/*
 * Holds PurolatorU API login and account settings as plain strings in Config, read fresh on each
 * get and written on each set. All of them fall back to an empty string except Mode, which falls
 * back to the text of PurolatorMode.Live. The password is stored and returned as given, with
 * no transformation in this class.
 */
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorU.GeneralSetup
{
    public class APIOptions
    {
        private string UserIDPropName = "PurolatorUGeneralSetupAPIOptionsUserID";
        public string UserID
        {
            get
            {
                return Config.GetKeyValue(UserIDPropName, "");
            }

            set
            {
                Config.SetKeyValue(UserIDPropName, value);
            }
        }

        private string PasswordPropName = "PurolatorUGeneralSetupAPIOptionsPassword";
        public string Password
        {
            get
            {
                return Config.GetKeyValue(PasswordPropName, "");
            }

            set
            {
                Config.SetKeyValue(PasswordPropName, value);
            }
        }

        private string ClientIDPropName = "PurolatorUGeneralSetupAPIOptionsClientID";
        public string ClientID
        {
            get
            {
                return Config.GetKeyValue(ClientIDPropName, "");
            }

            set
            {
                Config.SetKeyValue(ClientIDPropName, value);
            }
        }

        private string LtlClientIDPropName = "PurolatorUGeneralSetupAPIOptionsLtlClientID";
        /// <summary>
        /// Separate from ClientID under its own key; setting one leaves the other unchanged.
        /// </summary>
        public string LtlClientID
        {
            get
            {
                return Config.GetKeyValue(LtlClientIDPropName, "");
            }

            set
            {
                Config.SetKeyValue(LtlClientIDPropName, value);
            }
        }

        private string ModePropName = "PurolatorUGeneralSetupAPIOptionsMode";
        public string Mode
        {
            get
            {
                // The setter accepts any string, so Mode can hold text that is not a PurolatorMode
                // name. Callers comparing it against that type must allow for this.
                return Config.GetKeyValue(ModePropName, PurolatorMode.Live.ToString());
            }

            set
            {
                Config.SetKeyValue(ModePropName, value);
            }
        }

        private string AccountIndexPropName = "PurolatorUGeneralSetupAPIOptionsAccountIndex";
        /// <summary>
        /// Kept as text and not parsed as a number here.
        /// </summary>
        public string AccountIndex
        {
            get
            {
                return Config.GetKeyValue(AccountIndexPropName, "");
            }

            set
            {
                Config.SetKeyValue(AccountIndexPropName, value);
            }
        }
    }
}
