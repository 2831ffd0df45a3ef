/*
 * Lists receipt placement options; NONE is last, so it is not the zero default.
 */
namespace EvlaVia.CarrierApi.Common.Enums.USPS {
    public enum ReceiptOption {
        SAME_PAGE,
        SEPARATE_PAGE,
        NONE
    }
}
