/*
 * Holds Purolator shipment options on top of the shared ship date: service, contents, weight unit,
 * payment, label and printer output, parcel count, confirmation, Saturday flags and order numbers.
 */
using System;

namespace EvlaVia.CarrierApi.Common.Models
{
    public class PurolatorShipmentInformationModel : ShipmentInformationModel
    {
        /// <summary>
        /// Static, so one value is shared by every instance in the process, and setting it on one
        /// affects all.
        /// </summary>
        public static string Version { get; set; }
        public string ServiceType { get; set; }
        public string ServiceCode { get; set; }
        public string DescriptionOfContents { get; set; }
        public string WeightUnit { get; set; }
        /// <summary>
        /// Typed as object, unlike the enum-typed payment fields in the FedEx and UPS models, so
        /// readers must cast it.
        /// </summary>
        public object FreightPaymentType { get; set; }
        public string FreightPaymentAccount { get; set; }
        public string DeliveryInstructions { get; set; }
        public bool FromOnLabelIndicator { get; set; }
        public int NumberOfParcels { get; set; }
        public string ConfirmationType { get; set; }
        /// <summary>
        /// Declared bool despite the Str suffix that elsewhere marks string twins; the same holds
        /// for IsSaturdayDelStr.
        /// </summary>
        public bool IsSaturdayPickupStr { get; set; }
        public bool IsSaturdayDelStr { get; set; }
        public string LabelOutputType { get; set; }
        public string CurrencyCode { get; set; }
        public string SystemPrinterType { get; set; }
        public string SalesOrderNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }



        public PurolatorShipmentInformationModel()
        {
        }

    }
}
