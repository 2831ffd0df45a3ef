using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.GeneralSetup
{
    public partial class PackingOptions
    {
        public string EvlaViaPackShipmentMode
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupPackingOptionsEvlaViaPackShipmentMode", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupPackingOptionsEvlaViaPackShipmentMode", value, false); }
        }

        public string PackagingType
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupPackingOptionsPackagingType", ""); }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupPackingOptionsPackagingType", value, false); }
        }
    }
}
