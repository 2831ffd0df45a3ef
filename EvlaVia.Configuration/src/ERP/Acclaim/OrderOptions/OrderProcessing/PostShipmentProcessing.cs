using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Acclaim.OrderOptions.OrderProcessing
{
    public partial class PostShipmentProcessing
    {
        public string ShipmentConfirmationIf
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingPostShipmentProcessingShipmentConfirmationIf", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingPostShipmentProcessingShipmentConfirmationIf", value, false); }
        }

        public string ShippingInstruction1
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingPostShipmentProcessingShippingInstruction1", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingPostShipmentProcessingShippingInstruction1", value, false); }
        }

        public string ShippingInstruction2
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingPostShipmentProcessingShippingInstruction2", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingPostShipmentProcessingShippingInstruction2", value, false); }
        }
    }
}
