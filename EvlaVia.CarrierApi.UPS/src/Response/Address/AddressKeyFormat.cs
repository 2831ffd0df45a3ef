using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Address
{
    public class AddressKeyFormat
    {
        [JsonConverter(typeof(DynamicArrayConverter<string>))]
        public List<string> AddressLine { get; set; }
        public string Region { get; set; }
        public string PoliticalDivision2 { get; set; }
        public string PoliticalDivision1 { get; set; }
        public string PostcodePrimaryLow { get; set; }
        public string PostcodeExtendedLow { get; set; }
        public string Urbanization { get; set; }
        public string CountryCode { get; set; }
    }
}
