/*
 * Order source, number and item list, nested in SERAShipmentInformationModel; null members are
 * skipped in JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class OrderDetails
    {
        public string order_source { get; set; }
        public string order_number { get; set; }
        public List<ItemOrdered> items_ordered { get; set; }
    }
}
