using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.OrderProcessing
{
    public partial class OrderProcessingConfig
    {
        public OrderProcessingConfig()
        {
            BulkShipping = new BulkShipping();
            DeliveryNotes = new DeliveryNotes();
            DispatchNotes = new DispatchNotes();
            MultiOrderValidation = new MultiOrderValidation();
            ShipmentProcessing = new ShipmentProcessing();
        }

        public BulkShipping BulkShipping { get; set; }

        public DeliveryNotes DeliveryNotes { get; set; }

        public DispatchNotes DispatchNotes { get; set; }

        public MultiOrderValidation MultiOrderValidation { get; set; }

        public ShipmentProcessing ShipmentProcessing { get; set; }
    }
}
