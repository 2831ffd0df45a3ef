/*
 * Pickup date and time for rating, both held as unparsed strings.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class Pickup
    {
        public string Date { get; set; }
        public string Time { get; set; }
    }
}
