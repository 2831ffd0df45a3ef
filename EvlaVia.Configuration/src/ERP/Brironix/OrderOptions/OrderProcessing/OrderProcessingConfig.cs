using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Brironix.OrderOptions.OrderProcessing
{
    public partial class OrderProcessingConfig
    {
        public OrderProcessingConfig()
        {
            MultiOrderValidation = new MultiOrderValidation();
            ShipmentProcessing = new ShipmentProcessing();
        }

        public MultiOrderValidation MultiOrderValidation { get; set; }

        public ShipmentProcessing ShipmentProcessing { get; set; }
    }
}
