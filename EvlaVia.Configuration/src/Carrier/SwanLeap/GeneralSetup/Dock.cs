/*
 * Holds the dock name and its opening, closing and pick-up times as raw strings, read and written
 * through Config under fixed keys.
 */
namespace EvlaVia.Configuration.Carrier.SwanLeap.GeneralSetup
{
    public class Dock
    {
        string NamePropName = "EvneRoGeneralSetupDockName";
        public string Name
        {
            get { return Config.GetKeyValue(NamePropName, ""); }
            set { Config.SetKeyValue(NamePropName, value); }
        }

        string OpeningTimePropName = "EvneRoGeneralSetupDockOpeningTime";
        /// <summary>
        /// Times are stored exactly as given; nothing here checks their format or that opening
        /// comes before closing, so callers must validate before use.
        /// </summary>
        public string OpeningTime
        {
            get { return Config.GetKeyValue(OpeningTimePropName, ""); }
            set { Config.SetKeyValue(OpeningTimePropName, value); }
        }

        string ClosingTimePropName = "EvneRoGeneralSetupDockClosingTime";
        public string ClosingTime
        {
            get { return Config.GetKeyValue(ClosingTimePropName, ""); }
            set { Config.SetKeyValue(ClosingTimePropName, value); }
        }

        string PickUpTimePropName = "EvneRoGeneralSetupDockPickUpTime";
        /// <summary>
        /// Pick-up time is a separate entry, not tied to the opening and closing window by this
        /// class.
        /// </summary>
        public string PickUpTime
        {
            get { return Config.GetKeyValue(PickUpTimePropName, ""); }
            set { Config.SetKeyValue(PickUpTimePropName, value); }
        }
    }
}
