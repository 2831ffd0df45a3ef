/*
 * Lists four FedEx label formats: PDF, PNG, ZPLII and EPL2.
 */
namespace EvlaVia.CarrierApi.Common.Enums.Fedex {
    public enum LabelOutputType {
        PDF,
        PNG,
        ZPLII,
        EPL2
    }
}
