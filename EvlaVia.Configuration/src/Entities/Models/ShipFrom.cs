namespace EvlaVia.Configuration.Entities.Models
{
    /// <summary>
    /// Represents the sender's shipping address information.
    /// </summary>
    public class ShipFrom
    {
        /// <summary>
        /// Gets or sets the company name of the sender.
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// Gets or sets the contact person or department for the shipment.
        /// </summary>
        public string Attention { get; set; }

        /// <summary>
        /// Gets or sets the primary address line (street address).
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// Gets or sets the secondary address line (apartment/suite number).
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// Gets or sets the tertiary address line (additional address information).
        /// </summary>
        public string Address3 { get; set; }

        /// <summary>
        /// Gets or sets the fourth address line (additional address information).
        /// </summary>
        public string Address4 { get; set; }

        /// <summary>
        /// Gets or sets the city name.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the state, province, or county.
        /// </summary>
        public string StateProvinceCounty { get; set; }

        /// <summary>
        /// Gets or sets the postal/ZIP code.
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets the telephone number for contact.
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// Gets or sets the tax identification number.
        /// </summary>
        public string TaxIdNumber { get; set; }
    }
}
