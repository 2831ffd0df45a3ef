/*
 * Carries one settable string code, which stays null until assigned.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class DeclaredValueType
    {
        public string Code { get; set; }
    }
}
