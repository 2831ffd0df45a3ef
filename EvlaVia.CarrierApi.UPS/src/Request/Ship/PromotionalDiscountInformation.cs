/*
 * Promo code and promo alias code strings for the shipment.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class PromotionalDiscountInformation
    {
        public string PromoCode { get; set; }
        public string PromoAliasCode { get; set; }
    }
}
