/*
 * Lists who pays FedEx freight, using uppercase underscored member names.
 */
namespace EvlaVia.CarrierApi.Common.Enums.Fedex {
    public enum FreightPaymentType {
        SENDER,
        RECIPIENT,
        THIRD_PARTY,
        COLLECT
    }
}
