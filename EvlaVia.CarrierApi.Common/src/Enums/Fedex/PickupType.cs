/*
 * Lists three pickup arrangements; CONTACT_FEDEX_TO_SCHEDULE is the zero default.
 */
namespace EvlaVia.CarrierApi.Common.Enums.Fedex {
    public enum PickupType {
        CONTACT_FEDEX_TO_SCHEDULE,
        DROPOFF_AT_FEDEX_LOCATION,
        USE_SCHEDULED_PICKUP
    }
}
