/*
 * Freight rating data: transportation charges, density figures and a single HandlingUnits object
 * rather than a list.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class FRSShipmentData
    {
        public TransportationCharges TransportationCharges { get; set; }
        public FreightDensityRate FreightDensityRate { get; set; }
        public HandlingUnits HandlingUnits { get; set; }
    }
}
