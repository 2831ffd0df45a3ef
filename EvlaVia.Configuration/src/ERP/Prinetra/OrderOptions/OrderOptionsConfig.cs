using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.Prinetra.OrderOptions.OrderProcessing;

namespace EvlaVia.Configuration.ERP.Prinetra.OrderOptions
{
    public partial class OrderOptionsConfig
    {
        public OrderOptionsConfig()
        {
            OrderProcessing = new OrderProcessingConfig();
        }

        public OrderProcessingConfig OrderProcessing { get; set; }
    }
}
