/*
 * Density and total cubic feet, both kept as unparsed strings.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class FreightDensityRate
    {
        public string Density { get; set; }
        public string TotalCubicFeet { get; set; }
    }
}
