/*
 * Lists packaging choices; YOUR_PACKAGING is first and so is the zero default, while every other
 * member has a FEDEX_ prefix.
 */
namespace EvlaVia.CarrierApi.Common.Enums.Fedex {
    public enum PackagingType {
        YOUR_PACKAGING,
        FEDEX_ENVELOPE,
        FEDEX_BOX,
        FEDEX_SMALL_BOX,
        FEDEX_MEDIUM_BOX,
        FEDEX_LARGE_BOX,
        FEDEX_EXTRA_LARGE_BOX,
        FEDEX_10KG_BOX,
        FEDEX_25KG_BOX,
        FEDEX_PAK,
        FEDEX_TUBE
    }
}
