using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.GeneralSetup
{
    public partial class BillThirdPartyAddress
    {
        public bool IsUtilizeMasterAccount
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupBillThirdPartyAddressIsUtilizeMasterAccount", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupBillThirdPartyAddressIsUtilizeMasterAccount", value.ToString(), false); }
        }
    }
}
