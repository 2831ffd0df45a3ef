/*
 * Stores handling and delivery instructions, each as a text value paired with a flag, all
 * persisted through Config under fixed keys.
 */
using System;

namespace EvlaVia.Configuration.Carrier.SwanLeap.GeneralSetup
{
    public class Instructions
    {
        string IsFixedHandlingPropName = "EvneRoGeneralSetupInstructionsIsFixedHandling";
        /// <summary>
        /// The flag is read back from text: only "true" in any letter case counts as set, a missing
        /// or blank entry reads as false, and the setter stores "True" or "False".
        /// </summary>
        public bool IsFixedHandling
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedHandlingPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsFixedHandlingPropName, value.ToString()); }
        }


        string HandlingPropName = "EvneRoGeneralSetupInstructionsHandling";
        /// <summary>
        /// Handling text is kept apart from IsFixedHandling, so setting one never changes the
        /// other.
        /// </summary>
        public string Handling
        {
            get { return Config.GetKeyValue(HandlingPropName, ""); }
            set { Config.SetKeyValue(HandlingPropName, value); }
        }


        string IsFixedDeliveryPropName = "EvneRoGeneralSetupInstructionsIsFixedDelivery";
        /// <summary>
        /// Same parsing as IsFixedHandling, under its own key.
        /// </summary>
        public bool IsFixedDelivery
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedDeliveryPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsFixedDeliveryPropName, value.ToString()); }
        }


        string DeliveryPropName = "EvneRoGeneralSetupInstructionsDelivery";
        /// <summary>
        /// Pass-through string; Config receives an empty string as the fallback argument.
        /// </summary>
        public string Delivery
        {
            get { return Config.GetKeyValue(DeliveryPropName, ""); }
            set { Config.SetKeyValue(DeliveryPropName, value); }
        }
    }
}
