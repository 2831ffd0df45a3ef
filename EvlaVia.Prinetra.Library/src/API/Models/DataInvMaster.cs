using Newtonsoft.Json;
using System;

namespace EvlaVia.Prinetra.Library.API.Models
{
    /// <summary>
    /// Json Data Object containing a collection of InvMaster objects
    /// </summary>
    public class DataInvMaster
    {
        [JsonProperty("odata.metadata")]
        public Uri OdataMetadata { get; set; }

        [JsonProperty("value")]
        public evmetec_view_inv_mast[] Value { get; set; }
    }

    /// <summary>
    /// Item master view evmetec_view_inv_mast
    /// </summary>
    public class evmetec_view_inv_mast
    {
        public int inv_mast_uid { get; set; }
        public string item_id { get; set; }
        public string item_desc { get; set; }
        public Nullable<decimal> weight { get; set; }
        public Nullable<decimal> net_weight { get; set; }
        public Nullable<decimal> width { get; set; }
        public Nullable<decimal> length { get; set; }
        public Nullable<decimal> height { get; set; }
    }
}
