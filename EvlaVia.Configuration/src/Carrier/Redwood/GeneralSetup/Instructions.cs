/*
 * Holds the Redwood handling and delivery instruction texts, each with a fixed flag, in the shared
 * settings store, reading and writing through Config on every access. Flags read true only when
 * the stored text lowercases to "true"; empty, null, whitespace or other text reads false, and the
 * setters store "True" or "False" so saved flags round-trip.
 */
namespace EvlaVia.Configuration.Carrier.Redwood.GeneralSetup
{
    public class Instructions
    {
        #region Properties

        #region IsFixedHandling

        /// <summary>
        /// These key fields omit the private keyword but are private by C# default, the same as the
        /// explicit ones elsewhere.
        /// </summary>
        string IsFixedHandlingPropName = "RedwoodGeneralSetupInstructionsIsFixedHandling";

        public bool IsFixedHandling
        {
            get
            {
                var value = Config.GetKeyValue(this.IsFixedHandlingPropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsFixedHandlingPropName, value.ToString(), false);

        }

        #endregion

        #region Handling

        /// <summary>
        /// The handling text is kept under its own key, so setting it never changes IsFixedHandling
        /// and the reverse.
        /// </summary>
        string HandlingPropName = "RedwoodGeneralSetupInstructionsHandling";

        public string Handling
        {
            get => Config.GetKeyValue(this.HandlingPropName, "");

            set => Config.SetKeyValue(this.HandlingPropName, value, false);

        }

        #endregion

        #region IsFixedDelivery

        string IsFixedDeliveryPropName = "RedwoodGeneralSetupInstructionsIsFixedDelivery";

        public bool IsFixedDelivery
        {
            get
            {
                // Worked case: a saved "TRUE" lowercases to "true" and reads true, while "on" or
                // "1" reads false.
                var value = Config.GetKeyValue(this.IsFixedDeliveryPropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsFixedDeliveryPropName, value.ToString(), false);

        }

        #endregion

        #region Delivery

        string DeliveryPropName = "RedwoodGeneralSetupInstructionsDelivery";

        public string Delivery
        {
            get => Config.GetKeyValue(this.DeliveryPropName, "");

            set => Config.SetKeyValue(this.DeliveryPropName, value, false);

        }

        #endregion

        #endregion
    }
}
