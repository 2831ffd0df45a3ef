/*
 * Contact details used by BillTo, Consignee and Shipper; every member is a string that starts as
 * "" instead of null.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class ContactInfo
    {
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string ContactName { get; set; } = "";
        public string Phone { get; set; } = "";
        public string PhoneExt { get; set; } = "";
        public string Fax { get; set; } = "";
        public string Email { get; set; } = "";
    }
}
