/*
 * Result for one package in a shipment: sequence, tracking number, label bytes and format, charges
 * and any error.
 */
namespace EvlaVia.CarrierApi.Common.Models
{
    public class ShipPackageResponseModel
    {
        public string SequenceNumber { get; set; }
        public string TrackingNumber { get; set; }
        /// <summary>
        /// Raw label bytes; LabelOutputType tells what format they are in.
        /// </summary>
        public byte[] ShippingLabel { get; set; }
        public string LabelOutputType { get; set; }
        public string NegotiatedCharges { get; set; }

        public string ShipmentCharges { get; set; }
        public string Error { get; set; }
        public string LabelStockType { get; set; }
    }
}
