/*
 * Stores one path string, DhlPath, under a key ending in AutoStartupPath, read and written through
 * Config.
 */
namespace EvlaVia.Configuration.Carrier.DHL.GeneralSetup
{
    public class ApplicationSettings
    {
        string DhlPathPropName = "DHLGeneralSetupApplicationSettingsAutoStartupPath";
        public string DhlPath
        {
            get { return Config.GetKeyValue(DhlPathPropName, ""); }
            set { Config.SetKeyValue(DhlPathPropName, value); }
        }
    }
}
