using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.GeneralSetup
{
    public partial class Profiles
    {
        public string AlternateProfile
        {
            get { return Config.GetKeyValue("UPSGeneralSetupProfilesAlternateProfile", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupProfilesAlternateProfile", value, false); }
        }

        public bool IsFixedAlternateProfile
        {
            get { return Config.GetKeyValue("UPSGeneralSetupProfilesIsFixedAlternateProfile", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSGeneralSetupProfilesIsFixedAlternateProfile", value.ToString(), false); }
        }
    }
}
