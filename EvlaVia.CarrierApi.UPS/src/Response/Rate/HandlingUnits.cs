/*
 * One handling unit entry: quantity as text, its type, dimensions and adjusted height.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class HandlingUnits
    {
        public string Quantity { get; set; }
        public Type Type { get; set; }
        public Dimensions Dimensions { get; set; }
        public AdjustedHeight AdjustedHeight { get; set; }
    }
}
