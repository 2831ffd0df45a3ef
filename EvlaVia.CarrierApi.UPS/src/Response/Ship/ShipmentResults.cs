/*
 * Everything a ship reply returns for a shipment: charges, negotiated rates, freight data,
 * identification number, per-package results, images, forms and links. Each list goes through
 * DynamicArrayConverter, and properties bind to JSON keys by name, so renaming one stops it
 * binding.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class ShipmentResults
    {
        [JsonConverter(typeof(DynamicArrayConverter<Disclaimer>))]
        public List<Disclaimer> Disclaimer { get; set; }
        public ShipmentCharges ShipmentCharges { get; set; }
        public NegotiatedRateCharges NegotiatedRateCharges { get; set; }
        public FRSShipmentData FRSShipmentData { get; set; }
        public string RatingMethod { get; set; }
        public string BillableWeightCalculationMethod { get; set; }
        public BillingWeight BillingWeight { get; set; }
        /// <summary>
        /// Shipment-wide identifier, distinct from the per-package tracking numbers in
        /// PackageResults.
        /// </summary>
        public string ShipmentIdentificationNumber { get; set; }
        public string MIDualReturnShipmentKey { get; set; }
        /// <summary>
        /// Barcode image data kept as a string, like the other graphic images here.
        /// </summary>
        public string BarCodeImage { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<PackageResult>))]
        public List<PackageResult> PackageResults { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<ControlLogReceipt>))]
        public List<ControlLogReceipt> ControlLogReceipt { get; set; }
        public Form Form { get; set; }
        public CODTurnInPage CODTurnInPage { get; set; }
        public HighValueReport HighValueReport { get; set; }
        /// <summary>
        /// Label and receipt links arrive as plain strings; nothing here checks their form.
        /// </summary>
        public string LabelURL { get; set; }
        public string LocalLanguageLabelURL { get; set; }
        public string ReceiptURL { get; set; }
        public string LocalLanguageReceiptURL { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<string>))]
        public List<string> DGPaperImage { get; set; }
        public string MasterCartonID { get; set; }
        public string RoarRatedIndicator { get; set; }
    }
}
