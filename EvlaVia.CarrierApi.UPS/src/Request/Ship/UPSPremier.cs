/*
 * Sensor ID, category string and HandlingInstructions, held on a package's UPSPremier member.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class UPSPremier
    {
        public string SensorID { get; set; }
        public string Category { get; set; }
        public HandlingInstructions HandlingInstructions { get; set; }
    }
}
