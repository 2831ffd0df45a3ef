/*
 * Holds numeric service codes as text, one per FedEx service name. The fields are readonly
 * instance members, so reading them needs a FedexServices instance.
 */
namespace EvlaVia.CarrierApi.FedEx
{
    public class FedexServices
    {
        public readonly string FEDEX_2_DAY = "3";
        public readonly string FEDEX_2_DAY_AM = "49";
        public readonly string FEDEX_EXPRESS_SAVER = "20";
        public readonly string FEDEX_GROUND = "92";
        public readonly string FIRST_OVERNIGHT = "6";
        public readonly string GROUND_HOME_DELIVERY = "90";
        public readonly string PRIORITY_OVERNIGHT = "1";
        public readonly string STANDARD_OVERNIGHT = "5";
    }
}
