using Newtonsoft.Json;
using System;

namespace EvlaVia.Prinetra.Library.API.Models
{
    /// <summary>
    /// Json Data Object containing a collection of Contact objects
    /// </summary>
    public class DataContacts
    {
        [JsonProperty("odata.metadata")]
        public Uri OdataMetadata { get; set; }

        [JsonProperty("value")]
        public evmetec_view_contact[] Value { get; set; }
    }

    /// <summary>
    /// Contact view evmetec_view_contacts
    /// </summary>
    public class evmetec_view_contact
    {
        public string id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string email_address { get; set; }
        public string direct_phone { get; set; }
    }
}
