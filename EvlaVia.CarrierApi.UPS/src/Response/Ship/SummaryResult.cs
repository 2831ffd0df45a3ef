/*
 * Overall status of a void request, wrapping a single Status.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class SummaryResult
    {
        public Status Status { get; set; }
    }
}
