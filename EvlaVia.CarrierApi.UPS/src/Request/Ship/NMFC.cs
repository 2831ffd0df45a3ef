/*
 * Prime code and sub code strings, nested in Commodity.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class NMFC
    {
        public string PrimeCode { get; set; }
        public string SubCode { get; set; }
    }
}
