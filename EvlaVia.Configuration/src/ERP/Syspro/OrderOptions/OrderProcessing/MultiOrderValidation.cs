using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.OrderProcessing
{
    public partial class MultiOrderValidation
    {
        public string If
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingMultiOrderValidationIf", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingMultiOrderValidationIf", value, false); }
        }

        public bool IsOrderDispatchStatus
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingMultiOrderValidationIsOrderDispatchStatus", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingMultiOrderValidationIsOrderDispatchStatus", value.ToString(), false); }
        }
    }
}
