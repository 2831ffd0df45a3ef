/*
 * Groups the SoldTo and Producer parties used by InternationalForms.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Contacts
    {
        public SoldTo SoldTo { get; set; }
        public Producer Producer { get; set; }
    }
}
