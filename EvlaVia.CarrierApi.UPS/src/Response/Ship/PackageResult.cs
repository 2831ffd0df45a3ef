/*
 * Per-package result of a shipment: tracking number, charges, rate modifiers, label and receipt
 * images, form and negotiated charges. Its three lists bind through DynamicArrayConverter, and
 * amounts stay as text.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class PackageResult
    {
        /// <summary>
        /// A single string here, while PackageLevelResult holds tracking numbers as a list.
        /// </summary>
        public string TrackingNumber { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<RateModifier>))]
        public List<RateModifier> RateModifier { get; set; }
        public BaseServiceCharge BaseServiceCharge { get; set; }
        public ServiceOptionsCharges ServiceOptionsCharges { get; set; }
        public ShippingLabel ShippingLabel { get; set; }
        public ShippingReceipt ShippingReceipt { get; set; }
        public string USPSPICNumber { get; set; }
        public string CN22Number { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<Accessorial>))]
        public List<Accessorial> Accessorial { get; set; }
        public Form Form { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<ItemizedCharge>))]
        public List<ItemizedCharge> ItemizedCharges { get; set; }
        /// <summary>
        /// Package-level negotiated itemized charges, kept apart from the ItemizedCharges list
        /// above.
        /// </summary>
        public NegotiatedCharges NegotiatedCharges { get; set; }
    }
}
