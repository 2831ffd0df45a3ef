/*
 * Per-product parcel options. The COD and amount fields are strings starting empty, two flags are
 * bools, and DeclaredValue is nullable with no default.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class ParcelOptions
    {
        public string DeliveryConfirmation { get; set; } = string.Empty;
        public string COD { get; set; } = string.Empty;
        public bool AdditionalHandling { get; set; }
        public bool LargePackage { get; set; }
        /// <summary>
        /// The amounts are text, so callers format numbers themselves.
        /// </summary>
        public string CODAmount { get; set; } = string.Empty;
        public string InsuranceAmount { get; set; } = string.Empty;
        public string? DeclaredValue { get; set; }
    }
}
