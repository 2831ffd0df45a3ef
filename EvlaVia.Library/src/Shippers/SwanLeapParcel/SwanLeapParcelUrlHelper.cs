/*
 * Chooses the SwanLeap base URL from the application settings, using the live or the test setting
 * according to the configured API mode.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using System.Configuration;

namespace EvlaVia.Library.Shippers.SwanLeapParcel
{
    class SwanLeapParcelUrlHelper
    {
        internal static string Url
        {
            get
            {
                // Only a mode equal to the name of SwanLeapShipmentMode.Live selects the live URL.
                // Every other value, including an empty one, uses the test URL.
                if (Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Mode == SwanLeapShipmentMode.Live.ToString())
                {
                    return ConfigurationManager.AppSettings["SwanLeapUrl"];
                }
                else
                    return ConfigurationManager.AppSettings["SwanLeapTestUrl"];
            }
        }
    }
}
