using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.SpecialFunctions
{
    public partial class SpecialFunctionsConfig
    {
        public SpecialFunctionsConfig()
        {
            AutomatedShipping = new AutomatedShipping();
            ManualShipping = new ManualShipping();
        }

        public AutomatedShipping AutomatedShipping { get; set; }

        public ManualShipping ManualShipping { get; set; }
    }
}
