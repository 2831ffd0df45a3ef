using Newtonsoft.Json;
using System;

namespace EvlaVia.Prinetra.Library.API.Models
{
    /// <summary>
    /// Json Data Object containing a collection of Address objects
    /// </summary>
    public class DataAddress
    {
        [JsonProperty("odata.metadata")]
        public Uri OdataMetadata { get; set; }

        [JsonProperty("value")]
        public evmetec_view_address[] Value { get; set; }
    }

    /// <summary>
    /// Address view evmetec_view_address (carriers are addresses)
    /// </summary>
    public class evmetec_view_address
    {
        public decimal id { get; set; }
        public string name { get; set; }
    }
}
