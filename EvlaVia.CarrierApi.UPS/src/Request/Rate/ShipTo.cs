/*
 * Destination party for rating: a name plus an Address object.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class ShipTo
    {
        public string Name { get; set; }
        public Address Address { get; set; }
    }
}
