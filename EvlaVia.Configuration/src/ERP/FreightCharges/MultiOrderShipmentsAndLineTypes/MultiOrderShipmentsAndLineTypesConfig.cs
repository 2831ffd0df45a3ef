using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes
{
    public partial class MultiOrderShipmentsAndLineTypesConfig
    {
        public string SpreadChargesType
        {
            get { return Config.GetKeyValue("FreightChargesMultiOrderShipmentsAndLineTypesSpreadChargesType", ""); }
            set { Config.SetKeyValue("FreightChargesMultiOrderShipmentsAndLineTypesSpreadChargesType", value, false); }
        }
    }
}
