/*
 * Money-bearing shapes for label replies: a shipment total with a per-fee breakdown, an account
 * balance with a limit, and a label document holding href and label_data strings. Amounts here are
 * decimal, unlike the double total of the rate-side ShipmentCost.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Endicia.V1.Response.Ship
{
    public class ShipmentCost
    {
        public decimal total_amount { get; set; }

        public string currency { get; set; }

        public List<CostDetail> cost_details { get; set; }
    }

    public class CostDetail
    {
        public string fee_code { get; set; }

        public string fee_type { get; set; }

        public decimal amount { get; set; }
    }

    public class AccountBalance
    {
        public decimal amount_available { get; set; }

        public decimal max_balance_amount_allowed { get; set; }

        public string currency { get; set; }
    }

    public class LabelDocument
    {
        public string href { get; set; }

        public string label_data { get; set; }
    }
}
