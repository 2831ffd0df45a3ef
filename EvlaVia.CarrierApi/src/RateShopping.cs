/*
 * Holds shared, process-wide instances of the exclusion collector and the three carrier service
 * helpers. The static constructor creates them once before the class is first used.
 */
using EvlaVia.CarrierApi.FedEx;
using EvlaVia.CarrierApi.Helpers;
using EvlaVia.CarrierApi.UPS;
using EvlaVia.CarrierApi.USPS;

namespace EvlaVia.CarrierApi
{
    public static class RateShopping
    {
        static RateShopping()
        {
            ExcludeService = new ExcludeService();
            UpsServices = new UpsServices();
            FedexServices = new FedexServices();
            UspsServices = new UspsServices();
        }
        /// <summary>
        /// All callers share this instance, so one caller reading Result drains exclusions added by
        /// any other caller.
        /// </summary>
        public static ExcludeService ExcludeService { get; set; }
        public static UpsServices UpsServices { get; set; }
        public static FedexServices FedexServices { get; set; }
        public static UspsServices UspsServices { get; set; }
    }
}
