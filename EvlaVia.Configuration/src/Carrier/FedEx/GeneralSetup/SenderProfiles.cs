/*
 * Holds a FedEx sender-profile flag and the alternate profile text, both read and written through
 * the shared Config key store on every access.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.GeneralSetup
{
    public class SenderProfiles
    {
        private String IsFixedAlternateProfilePropName = "FedExGeneralSetupProfilesIsFixedAlternateProfile";
        public bool IsFixedAlternateProfile
        {
            get
            {
                // Unset keys yield the empty default, which reads as false, as whitespace does.
                String IsFixedAlternateProfileData = EvlaVia.Configuration.Config.GetKeyValue(IsFixedAlternateProfilePropName, "");
                if (String.IsNullOrWhiteSpace(IsFixedAlternateProfileData))
                {
                    return false;
                }
                else
                {
                    // Only "true" in any letter case counts, so the setter's "True" round-trips
                    // while any other text reads as false.
                    if (IsFixedAlternateProfileData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(IsFixedAlternateProfilePropName, value.ToString(), false); }
        }

        private String AlternateProfilePropName = "FedExGeneralSetupProfilesAlternateProfile";
        public String AlternateProfile
        {
            // Empty string when nothing has been saved.
            get { return EvlaVia.Configuration.Config.GetKeyValue(AlternateProfilePropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(AlternateProfilePropName, value, false); }
        }
    }
}
