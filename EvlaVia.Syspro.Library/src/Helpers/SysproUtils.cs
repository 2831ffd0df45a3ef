/*
 * Works out the width an order number is padded to and applies it through the shared
 * Utils.PadOrderId. The width defaults to 15 for versions seven and eight and to 6 otherwise. A
 * non-blank OrderNumberCharacterPadding setting for the active Delivery or Dispatch mode overrides
 * that default. Both methods work out the width the same way, so GetPaddingNumber reports the
 * width PadOrderId uses.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using System;

namespace EvlaVia.Syspro.Library.Helpers
{
    public static class SysproUtils
    {
        public static string PadOrderId(string orderNumber)
        {
            // For example, version Six in Delivery mode with the setting "10" pads to 10; with the
            // setting blank it stays at 6.
            var padding = Config.ERP.Syspro.Version == SysproVersions.Seven || Config.ERP.Syspro.Version == SysproVersions.Eight ? 15 : 6;
            // Only the setting for the current mode is read; in any other mode the version default
            // stands.
            if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery &&
                Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.OrderNumberCharacterPadding.Trim() != string.Empty)
            {
                // Convert.ToInt32 throws FormatException if the non-blank setting is not a whole
                // number.
                padding = Convert.ToInt32(Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.OrderNumberCharacterPadding);
            }
            else if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch &&
                     Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.OrderNumberCharacterPadding.Trim() != string.Empty)
            {
                padding = Convert.ToInt32(Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.OrderNumberCharacterPadding);
            }

            return EvlaVia.Helpers.Utils.PadOrderId(orderNumber, padding);
        }

        /// <summary>
        /// Returns the width alone, for callers that need the number rather than the padded string.
        /// </summary>
        public static int GetPaddingNumber()
        {
            var padding = Config.ERP.Syspro.Version == SysproVersions.Seven || Config.ERP.Syspro.Version == SysproVersions.Eight ? 15 : 6;
            if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery &&
                Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.OrderNumberCharacterPadding.Trim() != string.Empty)
            {
                padding = Convert.ToInt32(Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.OrderNumberCharacterPadding);
            }
            else if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch &&
                     Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.OrderNumberCharacterPadding.Trim() != string.Empty)
            {
                padding = Convert.ToInt32(Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.OrderNumberCharacterPadding);
            }

            return padding;
        }
    }
}
