/*
 * Records which carrier programs start automatically and where one of them is installed. Every
 * flag and the path are read through Config.GetSharedValue and written through Config.SetValue,
 * rather than through the GetKeyValue and SetKeyValue pair the other settings classes use. Each
 * key here is read and written only through that pair. The flags are stored as "True" or "False"
 * text and read back as bools.
 */
namespace EvlaVia.Configuration.SystemSetup.AdminOptions
{
    public class AutoStartup
    {
        private string UPSWorldShipPropName = "AdminOptionsAutoStartupUPSWorldShip";
        public bool IsAutoStartUPSWorldship
        {
            get
            {
                // Blank text gives false; otherwise the getter lowercases with the current culture
                // and compares to "true", so the setter's "True" reads back true and "1" reads
                // false.
                var val = Config.GetSharedValue(UPSWorldShipPropName, "");
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    if (val.ToLower() == "true") return true;
                    else return false;
                }
            }
            // Writes bool.ToString(), which is "True" or "False", text that the getter's lowercase
            // comparison accepts.
            set => Config.SetValue(UPSWorldShipPropName, value.ToString());
        }

        private string FedExShipManagerPropName = "AdminOptionsAutoStartupFedExShipManager";
        public bool IsAutoStartFedExShipManager
        {
            get
            {
                var val = Config.GetSharedValue(FedExShipManagerPropName, "");
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    if (val.ToLower() == "true") return true;
                    else return false;
                }
            }
            set => Config.SetValue(FedExShipManagerPropName, value.ToString());
        }

        /// <summary>
        /// The key text does not follow the property name. The value lives under the key, so
        /// renaming the property keeps it, while changing the key string strands earlier values.
        /// </summary>
        private string StampsPropName = "AdminOptionsAutoStartupStamps";
        public bool IsAutoStartUSPS
        {
            get
            {
                var val = Config.GetSharedValue(StampsPropName, "");
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    if (val.ToLower() == "true") return true;
                    else return false;
                }
            }
            set => Config.SetValue(StampsPropName, value.ToString());
        }

        private string PurolatorPropName = "AdminOptionsAutoStartupPurolator";
        public bool IsAutoStartPurolator
        {
            get
            {
                var val = Config.GetSharedValue(PurolatorPropName, "");
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    if (val.ToLower() == "true") return true;
                    else return false;
                }
            }
            set => Config.SetValue(PurolatorPropName, value.ToString());
        }

        private string DHLEasyShipPropName = "AdminOptionsAutoStartupDHLEasyShip";
        public bool IsAutoStartDHLEasyShip
        {
            get
            {
                var val = Config.GetSharedValue(DHLEasyShipPropName, "");
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    if (val.ToLower() == "true") return true;
                    else return false;
                }
            }
            set => Config.SetValue(DHLEasyShipPropName, value.ToString());
        }

        /// <summary>
        /// The same rule as the other flags, written as a single comparison: blank is false and
        /// only a case-insensitive "true" is true. There is no trimming, so "true " reads false.
        /// </summary>
        private string AutoStartSpeeDeePropName = "AdminOptionsAutoStartupAutoStartSpeeDee";
        public bool IsAutoSpeeDee
        {
            get
            {
                var val = Config.GetSharedValue(AutoStartSpeeDeePropName, "");
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    return val.ToLower() == "true";
                }
            }
            set => Config.SetValue(AutoStartSpeeDeePropName, value.ToString());
        }

        private string SpeeDeePathPropName = "AdminOptionsAutoStartupSpeeDeePath";
        /// <summary>
        /// The path is kept as text with an empty fallback; nothing here checks that it exists or
        /// points to a program.
        /// </summary>
        public string SpeeDeePath
        {
            get => Config.GetSharedValue(SpeeDeePathPropName, "");
            set => Config.SetValue(SpeeDeePathPropName, value);
        }
    }
}
