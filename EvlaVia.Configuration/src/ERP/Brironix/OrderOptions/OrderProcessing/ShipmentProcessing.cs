using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Brironix.OrderOptions.OrderProcessing
{
    public partial class ShipmentProcessing
    {
        public string FreightLineDescText
        {
            get { return Config.GetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingFreightLineDescText", ""); }
            set { Config.SetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingFreightLineDescText", value, false); }
        }

        public string InvoiceNumberOptions
        {
            get { return Config.GetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingInvoiceNumberOptions", ""); }
            set { Config.SetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingInvoiceNumberOptions", value, false); }
        }

        public bool IsAllowShipOrderCompleteOverride
        {
            get { return Config.GetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingIsAllowShipOrderCompleteOverride", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingIsAllowShipOrderCompleteOverride", value.ToString(), false); }
        }

        public bool IsInvoiceNumbering
        {
            get { return Config.GetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingIsInvoiceNumbering", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingIsInvoiceNumbering", value.ToString(), false); }
        }

        public string UpdateLastOperatorTo
        {
            get { return Config.GetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingUpdateLastOperatorTo", ""); }
            set { Config.SetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingUpdateLastOperatorTo", value, false); }
        }

        public string WindowTitle
        {
            get { return Config.GetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingWindowTitle", ""); }
            set { Config.SetKeyValue("BrironixOrderOptionsOrderProcessingShipmentProcessingWindowTitle", value, false); }
        }
    }
}
