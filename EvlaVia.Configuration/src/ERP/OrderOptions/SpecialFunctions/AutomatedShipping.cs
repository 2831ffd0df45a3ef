using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.SpecialFunctions
{
    public partial class AutomatedShipping
    {
        public string EndTime
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingEndTime", ""); }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingEndTime", value, false); }
        }

        public string Interval
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingInterval", ""); }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingInterval", value, false); }
        }

        public string IntervalInHrsMins
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIntervalInHrsMins", ""); }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIntervalInHrsMins", value, false); }
        }

        public bool IsEnabled
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIsEnabled", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIsEnabled", value.ToString(), false); }
        }

        public bool IsExcludeWeekend
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIsExcludeWeekend", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIsExcludeWeekend", value.ToString(), false); }
        }

        public bool IsShowStatusWindow
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIsShowStatusWindow", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIsShowStatusWindow", value.ToString(), false); }
        }

        public bool IsStopped
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIsStopped", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingIsStopped", value.ToString(), false); }
        }

        public int MaxDegreeOfParallelism
        {
            get { int.TryParse(Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingMaxDegreeOfParallelism", "0"), out int value); return value; }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingMaxDegreeOfParallelism", value.ToString(), false); }
        }

        public string OrderListQualification
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingOrderListQualification", ""); }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingOrderListQualification", value, false); }
        }

        public string StartTime
        {
            get { return Config.GetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingStartTime", ""); }
            set { Config.SetKeyValue("OrderOptionsSpecialFunctionsAutomatedShippingStartTime", value, false); }
        }
    }
}
