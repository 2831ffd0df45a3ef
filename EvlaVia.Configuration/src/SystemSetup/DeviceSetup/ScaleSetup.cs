/*
 * Holds the scale name and file path as strings with empty fallbacks, and owns the serial port
 * section, which the constructor creates so it is not null on a new instance.
 */
namespace EvlaVia.Configuration.SystemSetup.DeviceSetup
{
    public class ScaleSetup
    {
        public ScaleSetup()
        {
            this.serialPortScaleSetup = new SerialPortScaleSetup();
        }

        private string ScaleNamePropName = "SystemSetupScaleSetupScaleName";
        public string ScaleName
        {
            get => Config.GetKeyValue(ScaleNamePropName, "");
            set => Config.SetKeyValue(ScaleNamePropName, value);
        }

        private string FilePathPropName = "SystemSetupScaleSetupFilePath";
        public string FilePath
        {
            get => Config.GetKeyValue(FilePathPropName, "");
            set => Config.SetKeyValue(FilePathPropName, value);
        }

        public SerialPortScaleSetup serialPortScaleSetup { get; set; }

    }
}
