namespace EvlaVia.CarrierApi.Endicia.V1.Response.Rate
{
    public class Rate
    {
        public string service_type { get; set; }
        public string packaging_type { get; set; }
        public ShipmentCost shipment_cost { get; set; }
        public string estimated_delivery_days { get; set; }
        public string estimated_delivery_date { get; set; }
        public bool is_guaranteed_service { get; set; }
    }

    public class CostDetail
    {
        public string fee_code { get; set; }
        public string fee_type { get; set; }
        public double amount { get; set; }
    }
}
