using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.OrderProcessing
{
    public partial class BulkShipping
    {
        public string CompletedTransactionIndentifierField
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingCompletedTransactionIndentifierField", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingCompletedTransactionIndentifierField", value, false); }
        }

        public bool IsBulkShipping
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingIsBulkShipping", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingIsBulkShipping", value.ToString(), false); }
        }

        public string LastBulkShipmentIDProcessed
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingLastBulkShipmentIDProcessed", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingLastBulkShipmentIDProcessed", value, false); }
        }

        public string NextBulkShipmentIDProcess
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingNextBulkShipmentIDProcess", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingNextBulkShipmentIDProcess", value, false); }
        }

        public string PrinterName
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingPrinterName", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingPrinterName", value, false); }
        }

        public string TargetFolder
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingTargetFolder", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingBulkShippingTargetFolder", value, false); }
        }
    }
}
