/*
 * Plain address record used in the load request. Every field defaults to an empty string, so an
 * unset part is serialized as "" rather than null.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class AddressInfo
    {
        public string Address1 { get; set; } = "";

        public string Address2 { get; set; } = "";

        public string City { get; set; } = "";

        public string CountryName { get; set; } = "";

        public string CountryCode { get; set; } = "";

        public string State { get; set; } = "";

        public string Zipcode { get; set; } = "";

        public string LocationName { get; set; } = "";
    }
}
