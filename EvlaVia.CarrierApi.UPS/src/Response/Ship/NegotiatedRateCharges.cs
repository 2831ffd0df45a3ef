/*
 * Negotiated charges in shipment results: itemized and tax lists plus totals before and after tax.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class NegotiatedRateCharges
    {
        /// <summary>
        /// Both lists bind through DynamicArrayConverter rather than Newtonsoft's default list
        /// handling.
        /// </summary>
        [JsonConverter(typeof(DynamicArrayConverter<ItemizedCharge>))]
        public List<ItemizedCharge> ItemizedCharges { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<TaxCharge>))]
        public List<TaxCharge> TaxCharges { get; set; }
        public TotalCharge TotalCharge { get; set; }
        public TotalChargesWithTaxes TotalChargesWithTaxes { get; set; }
    }
}
