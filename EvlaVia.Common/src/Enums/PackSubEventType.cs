/*
 * Ten pack sub-event types valued 0 to 9 in declaration order, with SealCarton as the default
 * value.
 */
namespace EvlaVia.Common.Enums
{
    public enum PackSubEventType
    {
        SealCarton,
        UnSealCarton,
        PerformShipment,
        ResetShipment,
        VoidShipment,
        PackingProcessed,
        PackCancelRequested,
        PackOrderVoided,
        PackOrderUnsealed,
        PackOrderSealed
    }
}
