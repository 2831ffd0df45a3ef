/*
 * Stores whether an alternate profile is fixed and the profile's name, both through Config under
 * fixed keys.
 */
using System;

namespace EvlaVia.Configuration.Carrier.DHL.GeneralSetup
{
    public class Profiles
    {
        string IsFixedAlternateProfilePropName = "DHLGeneralSetupProfilesIsFixedAlternateProfile";
        /// <summary>
        /// Text "true" in any case reads true, and missing, blank or other text reads false; the
        /// setter saves "True" or "False".
        /// </summary>
        public bool IsFixedAlternateProfile
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedAlternateProfilePropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsFixedAlternateProfilePropName, value.ToString()); }
        }


        string AlternateProfilePropName = "DHLGeneralSetupProfilesAlternateProfile";
        /// <summary>
        /// Saved separately from the flag.
        /// </summary>
        public string AlternateProfile
        {
            get { return Config.GetKeyValue(AlternateProfilePropName, ""); }
            set { Config.SetKeyValue(AlternateProfilePropName, value); }
        }
    }
}
