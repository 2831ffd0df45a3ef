/*
 * Identifying numbers for a load. LoadID and ActualPickupDate are strings, and the other ids are
 * untyped objects.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class Loadinfo
    {
        /// <summary>
        /// A string here, while Quote.LoadID and LoadDetailsRequest.LoadIds are int, so values must
        /// be converted between them.
        /// </summary>
        public string? LoadID { get; set; }

        public object? ManifestID { get; set; }

        public object? BOLNumber { get; set; }

        public object? CustomerPO { get; set; }

        public object? InvoiceID { get; set; }

        public object? BillingID { get; set; }

        public object? IncoTermID { get; set; }

        public string? ActualPickupDate { get; set; }
    }
}
