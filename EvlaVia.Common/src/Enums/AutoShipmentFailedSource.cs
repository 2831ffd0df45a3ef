/*
 * Four failure sources, from ERP through FAILED_DSP_ADD, valued 0 to 3.
 */
namespace EvlaVia.Common.Enums
{
    public enum AutoShipmentFailedSource
    {
        ERP,
        API,
        NOTSTARTED,
        FAILED_DSP_ADD
    }
}
