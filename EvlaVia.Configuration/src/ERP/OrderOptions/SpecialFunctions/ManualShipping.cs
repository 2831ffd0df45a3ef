using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.SpecialFunctions
{
    public partial class ManualShipping
    {
        public string Interval
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsManualShippingInterval", ""); }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsManualShippingInterval", value, false); }
        }

        public string IntervalInHrsMins
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsManualShippingIntervalInHrsMins", ""); }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsManualShippingIntervalInHrsMins", value, false); }
        }

        public bool IsFailedAutoShip
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsManualShippingIsFailedAutoShip", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsManualShippingIsFailedAutoShip", value.ToString(), false); }
        }
    }
}
