/*
 * Transportation charge summary: a top-level amount plus gross, discount and net breakdowns, and a
 * discount percentage string.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class TransportationCharges
    {
        public string CurrencyCode { get; set; }
        public string MonetaryValue { get; set; }
        public GrossCharge GrossCharge { get; set; }
        public DiscountAmount DiscountAmount { get; set; }
        public string DiscountPercentage { get; set; }
        public NetCharge NetCharge { get; set; }
    }
}
