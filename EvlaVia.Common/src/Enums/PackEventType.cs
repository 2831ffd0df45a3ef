/*
 * Nine pack event types valued 0 to 8, from SelectOrder through PackCartonSealingProcessed.
 */
namespace EvlaVia.Common.Enums
{
    public enum PackEventType
    {
        SelectOrder,
        CheckConsolidate,
        ConsolidateOrders,
        ProcessCarton,
        PostShipment,
        OrderLoaded,
        ConsolidateLoaded,
        PackSubmissionProcessed,
        PackCartonSealingProcessed
    }
}
