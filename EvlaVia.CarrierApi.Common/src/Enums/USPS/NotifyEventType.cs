/*
 * Lists USPS notification events; two members carry a Description because their slash text cannot
 * be an identifier, and GetEnumDescription returns that text in place of the name.
 */
using System.ComponentModel;

namespace EvlaVia.CarrierApi.Common.Enums.USPS {
    public enum NotifyEventType {
        EMAIL_ALERT,
        EMAIL_FUTURE_DELIVERY,
        [Description("EMAIL_DELIVERY/NON_DELIVERY_ACTIVITY")]
        EMAIL_DELIVERY_NON_DELIVERY_ACTIVITY,
        EMAIL_TODAY_DELIVERY,
        EMAIL_AVAILABLE_FOR_PICKUP,
        [Description("PACKAGE_ADDRESSED_TO_ME/MYUSPS_ONLY")]
        PACKAGE_ADDRESSED_TO_ME_MYUSPS_ONLY,
        OTHER_ACTIVITY
    }
}
