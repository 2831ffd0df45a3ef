namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Address
    {
        public string[] AddressLine { get; set; }
        public string City { get; set; }
        public string StateProvinceCode { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
        public string ResidentialAddressIndicator { get; set; }
    }
}
