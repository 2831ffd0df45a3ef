/*
 * Holds delivery timing data for a rate request: a bill type string, a Pickup and an array of
 * ReturnContractServices.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class DeliveryTimeInformation
    {
        /// <summary>
        /// Pickup starts as an empty object, so it is never null on a new instance, while
        /// ReturnContractServices stays null until set.
        /// </summary>
        public DeliveryTimeInformation()
        {
            Pickup = new Pickup();
        }

        public string PackageBillType { get; set; }
        public Pickup Pickup { get; set; }
        public ReturnContractServices[] ReturnContractServices { get; set; }
    }
}
