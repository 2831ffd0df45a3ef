/*
 * Holds six Redwood pickup reference values as text in the shared settings store; each get and set
 * goes straight to Config, so nothing is cached. Unlike the SpeeDee references these have no fixed
 * flags, and the class holds only reference text, with no accessorial switches.
 */
namespace EvlaVia.Configuration.Carrier.Redwood.SpecialServices
{
    public class PickUpAccessorials
    {
        #region Properties

        #region Reference1

        /// <summary>
        /// Keys use the shorter prefix RedwoodSpecialServicesPickup rather than the class name, so
        /// a key built from the class name would miss saved values.
        /// </summary>
        private string Reference1PropName = "RedwoodSpecialServicesPickupReference1";

        public string Reference1
        {
            get => Config.GetKeyValue(this.Reference1PropName, "");

            set => Config.SetKeyValue(this.Reference1PropName, value, false);
        }

        #endregion

        #region Reference2

        private string Reference2PropName = "RedwoodSpecialServicesPickupReference2";

        public string Reference2
        {
            get => Config.GetKeyValue(this.Reference2PropName, "");

            set => Config.SetKeyValue(this.Reference2PropName, value, false);
        }

        #endregion

        #region Reference3

        private string Reference3PropName = "RedwoodSpecialServicesPickupReference3";

        public string Reference3
        {
            get => Config.GetKeyValue(this.Reference3PropName, "");

            set => Config.SetKeyValue(this.Reference3PropName, value, false);
        }

        #endregion

        #region Reference4

        private string Reference4PropName = "RedwoodSpecialServicesPickupReference4";

        public string Reference4
        {
            get => Config.GetKeyValue(this.Reference4PropName, "");

            set => Config.SetKeyValue(this.Reference4PropName, value, false);
        }

        #endregion

        #region Reference5

        private string Reference5PropName = "RedwoodSpecialServicesPickupReference5";

        public string Reference5
        {
            get => Config.GetKeyValue(this.Reference5PropName, "");

            set => Config.SetKeyValue(this.Reference5PropName, value, false);
        }

        #endregion

        #region Reference6

        /// <summary>
        /// Reference6 is the last slot; adding another means a new private key field and property
        /// following the same pattern with a new key.
        /// </summary>
        private string Reference6PropName = "RedwoodSpecialServicesPickupReference6";

        public string Reference6
        {
            get => Config.GetKeyValue(this.Reference6PropName, "");

            set => Config.SetKeyValue(this.Reference6PropName, value, false);
        }

        #endregion

        #endregion Properties
    }
}
