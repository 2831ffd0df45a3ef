/*
 * Six auto-shipment statuses valued 0 to 5; Failed, being 0, is the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum AutoShipmentStatus
    {
        Failed,
        InProgress,
        Archive,
        Shipped,
        Locked,
        RETRIED
    }
}
