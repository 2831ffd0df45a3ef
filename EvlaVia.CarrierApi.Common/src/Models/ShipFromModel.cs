namespace EvlaVia.CarrierApi.Common.Models
{
    public class ShipFromModel
    {
        public string Company { get; set; }
        public string Address1 { get; set; }

        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }

        public string City { get; set; }

        public string StateProvinceCounty { get; set; }
        public string PostalCode { get; set; }

        public string CountryName { get; set; }
        public string CountryCodeIso { get; set; }

        public string Telephone { get; set; }

        public string Ext { get; set; }

        public string Email { get; set; }

        public string Attention { get; set; }


        public bool IsResidential { get; set; }
        /// <summary>
        /// Sets the shipment blind = blanket email to all shipment email 
        /// addresses for the transaction the whole transaction email is considered shipper information does not hide shipment email.
        /// default is false
        /// </summary>
        public bool IsBlindShipping { get; set; }
    }
}
