/*
 * Rate-side cost summary: a double total, its currency and per-fee details.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Endicia.V1.Response.Rate
{
    public class ShipmentCost
    {
        public double total_amount { get; set; }

        public string currency { get; set; }

        public List<CostDetail> cost_details { get; set; }
    }
}
