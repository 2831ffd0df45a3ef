/*
 * One rated service option: the service, billing weight, charge breakdowns, negotiated rates and
 * transit data. Every list property here goes through DynamicArrayConverter, and amounts and
 * weights stay as strings for the caller to parse. Properties bind to JSON keys by name, so
 * renaming one stops it binding.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class RatedShipment
    {
        [JsonConverter(typeof(DynamicArrayConverter<Disclaimer>))]
        public List<Disclaimer> Disclaimer { get; set; }
        public Service Service { get; set; }
        public string RateChart { get; set; }
        /// <summary>
        /// Typed object, so Json.NET stores whatever token arrives rather than a RatedShipmentAlert
        /// instance.
        /// </summary>
        public object RatedShipmentAlert { get; set; }
        public string BillableWeightCalculationMethod { get; set; }
        public string RatingMethod { get; set; }
        public BillingWeight BillingWeight { get; set; }
        public TransportationCharges TransportationCharges { get; set; }
        public BaseServiceCharge BaseServiceCharge { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<ItemizedCharge>))]
        public List<ItemizedCharge> ItemizedCharges { get; set; }
        public FRSShipmentData FRSShipmentData { get; set; }
        public ServiceOptionsCharges ServiceOptionsCharges { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<TaxCharge>))]
        public List<TaxCharge> TaxCharges { get; set; }
        public TotalCharges TotalCharges { get; set; }
        public TotalChargesWithTaxes TotalChargesWithTaxes { get; set; }
        public NegotiatedRateCharges NegotiatedRateCharges { get; set; }
        /// <summary>
        /// Also object: the package breakdown is kept as a raw token.
        /// </summary>
        public object RatedPackage { get; set; }
        public TimeInTransit TimeInTransit { get; set; }
        public string ScheduledDeliveryDate { get; set; }
        public string RoarRatedIndicator { get; set; }
    }
}
