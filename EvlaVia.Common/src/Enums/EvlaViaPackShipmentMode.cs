/*
 * Four pack shipment modes valued 0 to 3, with AutoShipping as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum EvlaViaPackShipmentMode
    {
        AutoShipping,
        UIShipping,
        DisconnectedUIShipping,
        Download
    }
}
