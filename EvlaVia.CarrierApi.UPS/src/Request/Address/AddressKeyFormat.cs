using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Request.Address
{
    public class AddressKeyFormat
    {
        public string ConsigneeName { get; set; }
        public string AttentionName { get; set; }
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
