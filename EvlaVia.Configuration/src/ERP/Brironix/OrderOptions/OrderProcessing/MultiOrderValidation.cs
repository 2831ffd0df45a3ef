using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Brironix.OrderOptions.OrderProcessing
{
    public partial class MultiOrderValidation
    {
        public string If
        {
            get { return Config.GetKeyValue("BrironixOrderOptionsOrderProcessingMultiOrderValidationIf", ""); }
            set { Config.SetKeyValue("BrironixOrderOptionsOrderProcessingMultiOrderValidationIf", value, false); }
        }

        public bool IsOrderDispatchStatus
        {
            get { return Config.GetKeyValue("BrironixOrderOptionsOrderProcessingMultiOrderValidationIsOrderDispatchStatus", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("BrironixOrderOptionsOrderProcessingMultiOrderValidationIsOrderDispatchStatus", value.ToString(), false); }
        }
    }
}
