using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.Syspro.OrderOptions.GeneralSetup;
using EvlaVia.Configuration.ERP.Syspro.OrderOptions.OrderProcessing;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions
{
    public partial class OrderOptionsConfig
    {
        public OrderOptionsConfig()
        {
            GeneralSetup = new GeneralSetupConfig();
            OrderProcessing = new OrderProcessingConfig();
        }

        public GeneralSetupConfig GeneralSetup { get; set; }

        public OrderProcessingConfig OrderProcessing { get; set; }
    }
}
