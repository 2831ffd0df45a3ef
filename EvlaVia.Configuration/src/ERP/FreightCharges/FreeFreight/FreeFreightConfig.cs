using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.FreightCharges.FreeFreight
{
    public partial class FreeFreightConfig
    {
        public string Condition1
        {
            get { return Config.GetKeyValue("FreightChargesFreeFreightCondition1", ""); }
            set { Config.SetKeyValue("FreightChargesFreeFreightCondition1", value, false); }
        }

        public bool IsDisallowFreeFreight
        {
            get { return Config.GetKeyValue("FreightChargesFreeFreightIsDisallowFreeFreight", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FreightChargesFreeFreightIsDisallowFreeFreight", value.ToString(), false); }
        }

        public bool IsFixedOrderedGoods
        {
            get { return Config.GetKeyValue("FreightChargesFreeFreightIsFixedOrderedGoods", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FreightChargesFreeFreightIsFixedOrderedGoods", value.ToString(), false); }
        }

        public bool IsFreeFreightTakesPrecedence
        {
            get { return Config.GetKeyValue("FreightChargesFreeFreightIsFreeFreightTakesPrecedence", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FreightChargesFreeFreightIsFreeFreightTakesPrecedence", value.ToString(), false); }
        }

        public string OrderedGoods
        {
            get { return Config.GetKeyValue("FreightChargesFreeFreightOrderedGoods", ""); }
            set { Config.SetKeyValue("FreightChargesFreeFreightOrderedGoods", value, false); }
        }
    }
}
