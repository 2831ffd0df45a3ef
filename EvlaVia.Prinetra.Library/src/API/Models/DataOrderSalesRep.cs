using Newtonsoft.Json;
using System;

namespace EvlaVia.Prinetra.Library.API.Models
{
    /// <summary>
    /// Json Data Object containing a collection of OrderSalesRep objects
    /// </summary>
    public class DataOrderSalesRep
    {
        /// <summary>
        /// OdataMetadata
        /// </summary>
        [JsonProperty("odata.metadata")]
        public Uri OdataMetadata { get; set; }

        /// <summary>
        /// An array of OrderSalesRep Objects
        /// </summary>
        [JsonProperty("value")]
        public evmetec_view_oe_hdr_salesrep[] Value { get; set; }
    }

    /// <summary>
    /// An OrderSalesRep object containing an order_number, salesrep_id and commission_split
    /// </summary>
    /// <remarks>Order Header Sales Rep Object : evmetec_view_oe_hdr_salesrep</remarks>
    public class evmetec_view_oe_hdr_salesrep
    {
        /// <summary>
        /// The order number of the order we sent the ticket to EVMETEC for
        /// </summary>
        public string order_number { get; set; }
        /// <summary>
        /// The id of the salesrep we are setting the commision on
        /// </summary>
        public string salesrep_id { get; set; }
        /// <summary>
        /// The amount of the part of the sale this salesrep was responsible for
        /// </summary>
        public decimal commission_split { get; set; }
        public string delete_flag { get; set; }
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        public Nullable<System.DateTime> date_paid { get; set; }
        public string primary_salesrep { get; set; }
        public string exclude_split_validation_flag { get; set; }

    }
}
