/*
 * Keeps printer choices in the Config key-value store, each under a fixed SystemSetupPrinterSetup
 * key: two printer names, a printer language and a shipment content label flag. String properties
 * pass text through with "" as the read default. The flag is stored as "True" or "False" and reads
 * as true only when the text lowercases to "true".
 */
using System;

namespace EvlaVia.Configuration.SystemSetup
{
    public class PrinterSetup
    {
        private string PrinterNamePropName = "SystemSetupPrinterSetupPrinterName";
        private string ReportPrinterNamePropName = "SystemSetupPrinterSetupReportPrinterName";
        private string PrinterLanguagePropName = "SystemSetupPrinterSetupPrinterLanguage";
        private string ShipmentContentLabelPropName = "SystemSetupPrinterSetupShipmentContentLabel";

        public string PrinterName
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(PrinterNamePropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(PrinterNamePropName, value);
        }

        /// <summary>
        /// Uses a key separate from PrinterName, so the two names are stored and changed
        /// independently, and each reads as "" until set.
        /// </summary>
        public string ReportPrinterName
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(ReportPrinterNamePropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(ReportPrinterNamePropName, value);
        }

        public string PrinterLanguage
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(PrinterLanguagePropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(PrinterLanguagePropName, value);
        }
        public bool ShipmentContentLabel
        {
            get
            {
                // A blank value, or any text other than "true" in some capitalisation (for example
                // "yes"), reads as false.
                var ShipContLabel = EvlaVia.Configuration.Config.GetKeyValue(ShipmentContentLabelPropName, "");
                if (string.IsNullOrWhiteSpace(ShipContLabel))
                {
                    return false;
                }
                else
                {
                    if (ShipContLabel.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(ShipmentContentLabelPropName, value.ToString());
        }
    }
}
