/*
 * Adds UPS options to the shared ship date: payment and third party, description, receiver
 * postcode, international flag, confirmations, references and label format.
 */
using EvlaVia.CarrierApi.Common.Enums.UPS;

namespace EvlaVia.CarrierApi.Common.Models
{
    public class UpsShipmentInformationModel : ShipmentInformationModel
    {
        /// <summary>
        /// This FreightPaymentType comes from the UPS enum namespace, so it is a different type
        /// from the FedEx model's field of the same name.
        /// </summary>
        public FreightPaymentType FreightPaymentType { get; set; }
        public string FreightPayAccount { get; set; }
        public string DescOfGoods { get; set; }
        public string ThirdPartyPostalCode { get; set; }
        public string ThirdPartyCountry { get; set; }
        public string ReceiverPostalCode { get; set; }
        public bool IsInternational { get; set; }

        /// <summary>
        /// Delivery confirmation choices are strings here, not the bools ParcelModel uses.
        /// </summary>
        public string IsDelConfirmNoSigStr { get; set; }
        public string IsDelConfirmSigStr { get; set; }
        public string IsDelConfirmAdultSigStr { get; set; }
        public string Reference1 { get; set; }
        public string Reference2 { get; set; }
        public LabelOutputType LabelOutputType { get; set; }
    }
}
