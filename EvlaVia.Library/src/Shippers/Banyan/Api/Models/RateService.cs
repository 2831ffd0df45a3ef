/*
 * One requested rating service. Codes, quantity, types, additional weight and instructions are
 * strings starting empty, dimensions are untyped, and the weight and size units are integer codes.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class RateService
    {
        public string ServiceCode { get; set; } = string.Empty;
        public string ShippingQty { get; set; } = string.Empty;
        public string PackageType { get; set; } = string.Empty;
        public string EquipmentType { get; set; } = string.Empty;
        public string AdditionalWeight { get; set; } = string.Empty;
        /// <summary>
        /// The dimensions are objects, so either a number or a string can be assigned.
        /// </summary>
        public object? Length { get; set; }
        public object? Width { get; set; }
        public object? Height { get; set; }
        public int WeightUom { get; set; }
        public int SizeUom { get; set; }
        public string SpecialInstructions { get; set; } = string.Empty;
    }
}
