/*
 * One typed reference value on a load detail, with flags for printing it on the BOL and on the
 * shipping label.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class ReferenceField
    {
        public string? Value { get; set; }

        public string? Type { get; set; }

        public bool PrintOnBOL { get; set; }

        public bool PrintOnShippingLabel { get; set; }
    }
}
