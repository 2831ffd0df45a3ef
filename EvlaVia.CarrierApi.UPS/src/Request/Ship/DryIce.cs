/*
 * Dry ice details: a weight object, a regulation set string and a medical-use indicator string.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class DryIce
    {
        public DryIceWeight DryIceWeight { get; set; }
        public string RegulationSet { get; set; }
        public string MedicalUseIndicator { get; set; }
    }
}
