/*
 * Lists USPS price tiers; RETAIL is first and so the zero default.
 */
namespace EvlaVia.CarrierApi.Common.Enums.USPS {
    public enum PriceType {
        RETAIL,
        COMMERCIAL,
        CONTRACT
    }
}
