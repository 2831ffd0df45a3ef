using Newtonsoft.Json;
using System;

namespace EvlaVia.Prinetra.Library.API.Models
{
    /// <summary>
    /// Json Data Object containing a collection of Transfer objects
    /// </summary>
    public class DataTransfer
    {
        [JsonProperty("odata.metadata")]
        public Uri OdataMetadata { get; set; }

        [JsonProperty("value")]
        public evmetec_view_transfer_hdr[] Value { get; set; }
    }

    /// <summary>
    /// Transfer header view evmetec_view_transfer_hdr
    /// </summary>
    public class evmetec_view_transfer_hdr
    {
        public string company_id { get; set; }
        public decimal transfer_no { get; set; }
        public decimal from_location_id { get; set; }
        public decimal to_location_id { get; set; }
        public Nullable<decimal> carrier_id { get; set; }
        public string instructions { get; set; }
        public string delete_flag { get; set; }
        public string complete_flag { get; set; }
    }
}
