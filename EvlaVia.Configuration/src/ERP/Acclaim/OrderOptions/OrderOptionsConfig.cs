using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.Acclaim.OrderOptions.OrderProcessing;

namespace EvlaVia.Configuration.ERP.Acclaim.OrderOptions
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
