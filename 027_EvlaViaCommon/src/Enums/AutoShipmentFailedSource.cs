namespace EvlaVia.Common.Enums
{
    public enum AutoShipmentFailedSource
    {
        ERP,
        API
    }
}
