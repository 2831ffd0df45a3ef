using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Acclaim.OrderOptions.OrderProcessing
{
    public partial class OrderProcessingConfig
    {
        public OrderProcessingConfig()
        {
            AixProcessing = new AixProcessing();
            NotepadProcessing = new NotepadProcessing();
            PostShipmentProcessing = new PostShipmentProcessing();
        }

        public AixProcessing AixProcessing { get; set; }

        public NotepadProcessing NotepadProcessing { get; set; }

        public PostShipmentProcessing PostShipmentProcessing { get; set; }
    }
}
