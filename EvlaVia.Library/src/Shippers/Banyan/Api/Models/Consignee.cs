/*
 * Receiving party on a load. It has the same members as Shipper, with strings defaulting to "" and
 * contact, address and dock objects created at construction.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class Consignee
    {
        public ContactInfo ContactInfo { get; set; } = new ContactInfo();
        public string CompanyName { get; set; } = "";
        public string Note { get; set; } = "";
        public AddressInfo AddressInfo { get; set; } = new AddressInfo();
        public string CompanyID { get; set; } = "";
        public string LocationName { get; set; } = "";
        public string VendorID { get; set; } = "";
        public string DCRefNum { get; set; } = "";
        /// <summary>
        /// The Dock starts with its three times set to the local time at construction.
        /// </summary>
        public Dock Dock { get; set; } = new Dock();
    }
}
