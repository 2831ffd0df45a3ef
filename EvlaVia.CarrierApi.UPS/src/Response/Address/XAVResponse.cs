using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Address
{
    public class XAVResponse
    {
        public Response Response { get; set; }
        public string ValidAddressIndicator { get; set; }
        public string AmbiguousAddressIndicator { get; set; }
        public string NoCandidatesIndicator { get; set; }
        public AddressClassification AddressClassification { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<Candidate>))]
        public List<Candidate> Candidate { get; set; }
    }
}
