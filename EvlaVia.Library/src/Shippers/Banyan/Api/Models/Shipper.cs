/*
 * Pickup party on a load, with the same members as Consignee. Strings start empty, and contact,
 * address and dock objects are created at construction.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class Shipper
    {
        public ContactInfo ContactInfo { get; set; } = new ContactInfo();
        public string CompanyName { get; set; } = string.Empty;
        public string Note { get; set; } = string.Empty;
        public AddressInfo AddressInfo { get; set; } = new AddressInfo();
        public string CompanyID { get; set; } = string.Empty;
        public string LocationName { get; set; } = string.Empty;
        public string VendorID { get; set; } = string.Empty;
        public string DCRefNum { get; set; } = string.Empty;
        /// <summary>
        /// The Dock starts with all its times set to the local time at construction.
        /// </summary>
        public Dock Dock { get; set; } = new Dock();
    }
}
