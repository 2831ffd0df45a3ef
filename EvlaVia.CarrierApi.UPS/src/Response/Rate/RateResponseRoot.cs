/*
 * Outer wrapper matching the top-level RateResponse key, which Newtonsoft binds by property name.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class RateResponseRoot
    {
        public RateResponse RateResponse { get; set; }
    }
}
