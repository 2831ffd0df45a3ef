/*
 * Arrival date and time are typed object, so their JSON form is left to the caller to interpret.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class Arrival
    {
        public object Date { get; set; }
        public object Time { get; set; }
    }
}
