using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.GeneralSetup
{
    public partial class Accounts
    {
        public string AlternateAccount
        {
            get { return Config.GetKeyValue("UPSGeneralSetupAccountsAlternateAccount", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupAccountsAlternateAccount", value, false); }
        }

        public bool IsFixedAlternateAccount
        {
            get { return Config.GetKeyValue("UPSGeneralSetupAccountsIsFixedAlternateAccount", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSGeneralSetupAccountsIsFixedAlternateAccount", value.ToString(), false); }
        }
    }
}
