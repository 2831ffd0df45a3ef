/*
 * One instruction string, carried by UPSPremier.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class HandlingInstructions
    {
        public string Instruction { get; set; }
    }
}
