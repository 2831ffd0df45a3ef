using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Response.Ship
{
    public class ShipmentResponseModel : ApiResponse
    {
        public string label_id { get; set; }
        public string tracking_number { get; set; }
        public string service_type { get; set; }
        public ShipmentCost shipment_cost { get; set; }
        public List<LabelDocument> labels { get; set; }

        [JsonIgnore]
        public string IdempotencyKey { get; set; }
    }
}
