/*
 * Holds a destination address as independent strings: company, attention, four address lines,
 * city, region, postal code, country name, telephone and tax id. The empty constructor leaves them
 * all null.
 */
namespace EvlaVia.Configuration.Entities.Models
{
    public class ShipTo
    {
        public string Company { get; set; }

        public string Attention { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Address3 { get; set; }

        public string Address4 { get; set; }

        public string City { get; set; }

        public string StateProvinceCounty { get; set; }

        public string PostalCode { get; set; }

        public string CountryName { get; set; }

        public string Telephone { get; set; }

        public string TaxIdNumber { get; set; }

        public ShipTo()
        {
        }
    }
}
