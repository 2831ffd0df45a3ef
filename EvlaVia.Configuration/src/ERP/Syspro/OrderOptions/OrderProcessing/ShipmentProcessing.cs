using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.OrderProcessing
{
    public partial class ShipmentProcessing
    {
        public string FreightLineDescText
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingShipmentProcessingFreightLineDescText", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingShipmentProcessingFreightLineDescText", value, false); }
        }

        public string InvoiceNumberOptions
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingShipmentProcessingInvoiceNumberOptions", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingShipmentProcessingInvoiceNumberOptions", value, false); }
        }

        public bool IsInvoiceNumbering
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingShipmentProcessingIsInvoiceNumbering", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingShipmentProcessingIsInvoiceNumbering", value.ToString(), false); }
        }

        public string UpdateLastOperatorTo
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingShipmentProcessingUpdateLastOperatorTo", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingShipmentProcessingUpdateLastOperatorTo", value, false); }
        }
    }
}
