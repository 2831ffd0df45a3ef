/*
 * Applies the UPS and FedEx rate-limit settings from the system setup to the shared carrier API
 * throttle.
 */
using EvlaVia.Common.Helpers.Throttling;
using EvlaVia.Helpers;

namespace EvlaVia.Configuration.Helpers
{
    public static class CarrierRateLimitApplier
    {
        public static void Apply()
        {
            // The logger is set first, so it is already in place when each carrier is configured.
            CarrierApiThrottle.Logger = (message) => LogHelper.LogMessage(message, "", "Apply");
            CarrierApiThrottle.Configure("UPS", Config.SystemSetup.CarrierOptions.UPS.IsRateLimitEnabled, Config.SystemSetup.CarrierOptions.UPS.MaxRequestsPerMinute);
            CarrierApiThrottle.Configure("FEDEX", Config.SystemSetup.CarrierOptions.FedEx.IsRateLimitEnabled, Config.SystemSetup.CarrierOptions.FedEx.MaxRequestsPerMinute);
        }
    }
}
