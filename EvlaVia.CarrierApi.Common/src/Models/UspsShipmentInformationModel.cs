/*
 * Holds USPS options on the shared ship date; the image, receipt and label settings start with
 * defaults.
 */
using EvlaVia.CarrierApi.Common.Enums.USPS;

namespace EvlaVia.CarrierApi.Common.Models
{
    public class UspsShipmentInformationModel : ShipmentInformationModel
    {
        public string ServiceType { get; set; }
        public string RateIndicator { get; set; }
        /// <summary>
        /// Initializers run on every construction, so a new instance starts with JPG, NONE and
        /// _4X6LABEL until changed.
        /// </summary>
        public ImageType ImageType { get; set; } = ImageType.JPG;
        public ReceiptOption ReceiptOption { get; set; } = ReceiptOption.NONE;
        public LabelType LabelType { get; set; } = LabelType._4X6LABEL;

        public UspsShipmentInformationModel()
        {

        }
    }
}
