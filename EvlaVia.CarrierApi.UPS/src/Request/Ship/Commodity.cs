/*
 * Freight class string plus an NMFC object with prime and sub codes.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Commodity
    {
        public string FreightClass { get; set; }
        public NMFC NMFC { get; set; }
    }
}
