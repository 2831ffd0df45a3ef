/*
 * Unit code and description are typed object here, so any JSON token is accepted.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class UnitOfMeasurement
    {
        public object Code { get; set; }
        public object Description { get; set; }
    }
}
