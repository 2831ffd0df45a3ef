/*
 * One product line in a load. Weight, dimensions, NMFC, SKU, hazmat phone fields and
 * ReferenceNumber have no default and stay null unless set. PackageType, Class, Description and
 * UOM start empty, and IsHazmat holds the text "false".
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class Product
    {
        public string PackageType { get; set; } = string.Empty;
        public int Quantity { get; set; }
        /// <summary>
        /// Weight and the three dimensions are strings, so callers format numbers before setting
        /// them.
        /// </summary>
        public string Weight { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string Class { get; set; } = string.Empty;
        public int SortOrder { get; set; }
        public string IsHazmat { get; set; } = "false";
        public string Description { get; set; } = string.Empty;
        public string NMFC { get; set; }
        public string SKU { get; set; }
        public string HazmatPhoneNumber { get; set; }
        public string HazmatPhoneExt { get; set; }
        public string ReferenceNumber { get; set; }
        public string UOM { get; set; } = string.Empty;
        /// <summary>
        /// Created at construction, so its members can be set directly.
        /// </summary>
        public ParcelOptions ParcelOptions { get; set; } = new ParcelOptions();
    }
}
