/*
 * Describes an alternate delivery destination: recipient names, an access point identifier and a
 * nested Address.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class AlternateDeliveryAddress
    {
        public string Name { get; set; }
        public string AttentionName { get; set; }
        public string UPSAccessPointID { get; set; }
        public Address Address { get; set; }
    }
}
