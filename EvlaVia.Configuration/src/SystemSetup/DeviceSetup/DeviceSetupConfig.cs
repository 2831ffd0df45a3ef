/*
 * Groups the printer, scale and label settings; the constructor creates each section, so none is
 * null on a new instance.
 */
namespace EvlaVia.Configuration.SystemSetup.DeviceSetup
{
    public class DeviceSetupConfig
    {
        public DeviceSetupConfig()
        {
            this.PrinterSetup = new PrinterSetup();
            this.ScaleSetup = new ScaleSetup();
            this.LabelSetup = new LabelSetup();
        }

        public PrinterSetup PrinterSetup { get; set; }

        public ScaleSetup ScaleSetup { get; set; }

        public LabelSetup LabelSetup { get; set; }
    }
}
