using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Models.Pack.Responses;

namespace EvlaVia.Configuration.Models.Pack
{
    /// <summary>
    /// The EvlaVia Pack request being handled and its answer, kept for the formula hooks (Config.Pack).
    /// </summary>
    public class PackConfig
    {
        public LoginRequest LoginRequest { get; set; }
        public SelectOrderRequest SelectOrderRequest { get; set; }
        public SelectOrderResponse SelectOrderResponse { get; set; }
        public ConsolidateRequest ConsolidateRequest { get; set; }
        public ConsolidateResponse ConsolidateResponse { get; set; }
        public ConsolidateOrdersResponse ConsolidateOrdersResponse { get; set; }
        public ProcessCartonRequest ProcessCartonRequest { get; set; }
        public ProcessCartonResponse ProcessCartonResponse { get; set; }
        public PostShipmentRequest PostShipmentRequest { get; set; }
        public PostShipmentResponse PostShipmentResponse { get; set; }
    }
}
