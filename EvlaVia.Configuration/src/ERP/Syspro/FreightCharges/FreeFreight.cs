using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.FreightCharges
{
    public partial class FreeFreight
    {
        public bool IsFreeFreightWhenShipmentBackorder
        {
            get { return Config.GetKeyValue("SysproFreightChargesFreeFreightIsFreeFreightWhenShipmentBackorder", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproFreightChargesFreeFreightIsFreeFreightWhenShipmentBackorder", value.ToString(), false); }
        }
    }
}
