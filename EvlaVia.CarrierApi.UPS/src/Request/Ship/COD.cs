/*
 * Funds code string plus a CODAmount holding currency and value.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class COD
    {
        public string CODFundsCode { get; set; }
        public CODAmount CODAmount { get; set; }
    }
}
