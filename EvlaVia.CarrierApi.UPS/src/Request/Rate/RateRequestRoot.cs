/*
 * Top-level wrapper nesting the RateRequest one level down, with nothing else beside it.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class RateRequestRoot
    {
        public RateRequest RateRequest { get; set; }
    }
}
