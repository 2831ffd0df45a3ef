/*
 * Three shipment modes valued 0 to 2, with Staging as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum RedwoodShipmentMode
    {
        Staging,
        Live,
        LTL
    }
}
