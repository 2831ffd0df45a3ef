using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.GeneralSetup
{
    public partial class OrderTypes
    {
        public bool IsHideWeight
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsHideWeight", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsHideWeight", value.ToString(), false); }
        }

        public bool IsInsertCODNotice
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertCODNotice", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertCODNotice", value.ToString(), false); }
        }

        public bool IsInsertCollectNotice
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertCollectNotice", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertCollectNotice", value.ToString(), false); }
        }

        public bool IsInsertFreeFreightNotice
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertFreeFreightNotice", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertFreeFreightNotice", value.ToString(), false); }
        }

        public bool IsInsertNoInsuranceNotice
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertNoInsuranceNotice", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertNoInsuranceNotice", value.ToString(), false); }
        }

        public bool IsInsertPrepaidNotice
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertPrepaidNotice", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertPrepaidNotice", value.ToString(), false); }
        }

        public bool IsInsertSignatureRequired
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertSignatureRequired", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertSignatureRequired", value.ToString(), false); }
        }

        public bool IsInsertThirdPartyNotice
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertThirdPartyNotice", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupOrderTypesIsInsertThirdPartyNotice", value.ToString(), false); }
        }
    }
}
