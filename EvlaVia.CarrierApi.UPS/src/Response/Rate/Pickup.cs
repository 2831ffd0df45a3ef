/*
 * Pickup date and time are typed object, holding whatever JSON token arrives.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class Pickup
    {
        public object Date { get; set; }
        public object Time { get; set; }
    }
}
