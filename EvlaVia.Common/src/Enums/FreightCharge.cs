/*
 * Three freight charge options valued 0 to 2, with Order as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum FreightCharge
    {
        Order,
        Shipment,
        ByShipment
    }
}
