using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syteline.OrderOptions.OrderProcessing
{
    public partial class ShipmentProcessing
    {
        public bool IsAllowParentModeSwitching
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingShipmentProcessingIsAllowParentModeSwitching", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingShipmentProcessingIsAllowParentModeSwitching", value.ToString(), false); }
        }

        public bool IsDynamicDocumentModeSwitching
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingShipmentProcessingIsDynamicDocumentModeSwitching", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingShipmentProcessingIsDynamicDocumentModeSwitching", value.ToString(), false); }
        }

        public string OrderLength
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingShipmentProcessingOrderLength", "0"); }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingShipmentProcessingOrderLength", value, false); }
        }

        public SytelineConfigMode ShipmentOrderMode
        {
            get { return Enum.TryParse(Config.GetKeyValue("SytelineOrderOptionsOrderProcessingShipmentProcessingShipmentOrderMode", ""), out SytelineConfigMode mode) ? mode : SytelineConfigMode.CO; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingShipmentProcessingShipmentOrderMode", value.ToString(), false); }
        }
    }
}
