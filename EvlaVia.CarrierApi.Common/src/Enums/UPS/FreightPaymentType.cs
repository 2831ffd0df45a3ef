/*
 * Lists UPS freight payers in PascalCase, apart from the FedEx enum of that name.
 */
namespace EvlaVia.CarrierApi.Common.Enums.UPS {
    public enum FreightPaymentType {
        Sender,
        Recipient,
        ThirdParty,
        Consignee
    }
}
