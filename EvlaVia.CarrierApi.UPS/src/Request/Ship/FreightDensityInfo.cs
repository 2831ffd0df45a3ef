/*
 * Adjusted-height indicator string alongside the AdjustedHeight value object.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class FreightDensityInfo
    {
        public string AdjustedHeightIndicator { get; set; }
        public AdjustedHeight AdjustedHeight { get; set; }
    }
}
