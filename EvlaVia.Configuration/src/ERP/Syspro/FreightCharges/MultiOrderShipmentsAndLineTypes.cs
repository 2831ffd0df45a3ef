using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.FreightCharges
{
    public partial class MultiOrderShipmentsAndLineTypes
    {
        public bool IsFixedProductClass
        {
            get { return Config.GetKeyValue("SysproFreightChargesMultiOrderShipmentsAndLineTypesIsFixedProductClass", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproFreightChargesMultiOrderShipmentsAndLineTypesIsFixedProductClass", value.ToString(), false); }
        }

        public bool IsMiscFreightLine
        {
            get { return Config.GetKeyValue("SysproFreightChargesMultiOrderShipmentsAndLineTypesIsMiscFreightLine", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproFreightChargesMultiOrderShipmentsAndLineTypesIsMiscFreightLine", value.ToString(), false); }
        }

        public string ProductClass
        {
            get { return Config.GetKeyValue("SysproFreightChargesMultiOrderShipmentsAndLineTypesProductClass", ""); }
            set { Config.SetKeyValue("SysproFreightChargesMultiOrderShipmentsAndLineTypesProductClass", value, false); }
        }
    }
}
