/*
 * Holds the Redwood dock name and its opening, closing and pickup times as text in the shared
 * settings store, reading and writing through Config on each access. The times are plain strings
 * with an empty Default; nothing here parses them, checks that opening comes before closing or
 * checks that pickup falls between the two.
 */
namespace EvlaVia.Configuration.Carrier.Redwood.GeneralSetup
{
    public class Dock
    {
        #region Properties

        #region Name

        private string NamePropName = "RedwoodGeneralSetupDockName";

        public string Name
        {
            get => Config.GetKeyValue(this.NamePropName, "");

            set => Config.SetKeyValue(this.NamePropName, value, false);
        }

        #endregion
        #region OpeningTime

        /// <summary>
        /// Whatever time format the caller saves is returned unchanged.
        /// </summary>
        private string OpeningTimePropName = "RedwoodGeneralSetupDockOpeningTime";

        public string OpeningTime
        {
            get => Config.GetKeyValue(this.OpeningTimePropName, "");

            set => Config.SetKeyValue(this.OpeningTimePropName, value, false);
        }

        #endregion

        #region ClosingTime

        private string ClosingTimePropName = "RedwoodGeneralSetupDockClosingTime";

        public string ClosingTime
        {
            get => Config.GetKeyValue(this.ClosingTimePropName, "");

            set => Config.SetKeyValue(this.ClosingTimePropName, value, false);
        }

        #endregion

        #region PickUpTime

        private string PickUpTimePropName = "RedwoodGeneralSetupDockPickUpTime";

        public string PickUpTime
        {
            get => Config.GetKeyValue(this.PickUpTimePropName, "");

            set => Config.SetKeyValue(this.PickUpTimePropName, value, false);
        }

        #endregion

        #endregion
    }
}
