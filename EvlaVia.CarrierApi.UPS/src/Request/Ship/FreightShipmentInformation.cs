/*
 * Freight request details: density data plus a density-eligible flag sent as a string, not a bool.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class FreightShipmentInformation
    {
        public FreightDensityInfo FreightDensityInfo { get; set; }
        public string DensityEligibleIndicator { get; set; }
    }
}
