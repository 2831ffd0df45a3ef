/*
 * Pair of strings giving a DCIS type and a DCIS number.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class DeliveryConfirmation
    {
        public string DCISType { get; set; }
        public string DCISNumber { get; set; }
    }
}
