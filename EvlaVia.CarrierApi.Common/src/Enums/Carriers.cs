/*
 * Identifies a shipping carrier; All is first, so it is the zero default.
 */
namespace EvlaVia.CarrierApi.Common.Enums {
    public enum Carriers {
        All,
        UPS,
        FedEx,
        USPS,
        PurolatorC,
        Endicia
    }
}
