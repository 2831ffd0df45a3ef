/*
 * Notification code string paired with an EMail object.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Notification
    {
        public string NotificationCode { get; set; }
        public EMail EMail { get; set; }
    }
}
