/*
 * Billing party for a load request, with numeric ship and pay type codes, a default-bill-to
 * switch, and nested address and contact objects.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class BillTo
    {
        public string Name { get; set; } = "";
        public string Note { get; set; } = "";
        public int ShipType { get; set; }
        public int PayType { get; set; }
        public bool UseDefaultBillTo { get; set; }
        /// <summary>
        /// The nested objects are created at construction, so callers can set their members without
        /// null checks.
        /// </summary>
        public AddressInfo AddressInfo { get; set; } = new AddressInfo();
        public ContactInfo ContactInfo { get; set; } = new ContactInfo();
    }
}
