/*
 * Shipment-level charge breakdown: rate chart, base, transportation, itemized, option and tax
 * charges, and totals with and without tax. The itemized and tax lists bind through
 * DynamicArrayConverter; amounts stay as strings, so any sums must be parsed by the caller.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class ShipmentCharges
    {
        public string RateChart { get; set; }
        public BaseServiceCharge BaseServiceCharge { get; set; }
        public TransportationCharges TransportationCharges { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<ItemizedCharge>))]
        public List<ItemizedCharge> ItemizedCharges { get; set; }
        public ServiceOptionsCharges ServiceOptionsCharges { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<TaxCharge>))]
        public List<TaxCharge> TaxCharges { get; set; }
        public TotalCharges TotalCharges { get; set; }
        public TotalChargesWithTaxes TotalChargesWithTaxes { get; set; }
    }
}
