using Newtonsoft.Json;
using EvlaVia.Prinetra.Library.Entities;
using System;


namespace EvlaVia.Prinetra.Library.API.Models
{

    /// <summary>
    /// Json Data Object containing a collection of ShipTo objects
    /// </summary>
    public class DataShipTo
    {
        /// <summary>
        /// OdataMetadata
        /// </summary>
        [JsonProperty("odata.metadata")]
        public Uri OdataMetadata { get; set; }

        /// <summary>
        /// An array of ShipTo Objects
        /// </summary>
        [JsonProperty("value")]
        public ship_to[] Value { get; set; }
    }

    /// <summary>
    /// A ShipTo object 
    /// </summary>
    public class evmetec_view_ship_to
    {

    }
}
