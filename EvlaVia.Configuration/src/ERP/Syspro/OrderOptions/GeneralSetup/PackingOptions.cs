using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.GeneralSetup
{
    public partial class PackingOptions
    {
        public bool CanWriteHeaderAndDetailLines
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsCanWriteHeaderAndDetailLines", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsCanWriteHeaderAndDetailLines", value.ToString(), false); }
        }

        public string FileLocation
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsFileLocation", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsFileLocation", value, false); }
        }

        public bool IsDatascopeAllowUIShipping
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsIsDatascopeAllowUIShipping", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsIsDatascopeAllowUIShipping", value.ToString(), false); }
        }

        public bool IsEDIShippingFilePolling
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsIsEDIShippingFilePolling", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsIsEDIShippingFilePolling", value.ToString(), false); }
        }

        public bool IsTrackingPrefix
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsIsTrackingPrefix", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsIsTrackingPrefix", value.ToString(), false); }
        }

        public bool IsUseCadacusFileWeight
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsIsUseCadacusFileWeight", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsIsUseCadacusFileWeight", value.ToString(), false); }
        }

        public string RiteScanDBPath
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsRiteScanDBPath", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsRiteScanDBPath", value, false); }
        }

        public string RiteScanDataSourceId
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsRiteScanDataSourceId", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsRiteScanDataSourceId", value, false); }
        }

        public string RiteScanDataSourceType
        {
            get { return Config.GetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsRiteScanDataSourceType", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsGeneralSetupPackingOptionsRiteScanDataSourceType", value, false); }
        }
    }
}
