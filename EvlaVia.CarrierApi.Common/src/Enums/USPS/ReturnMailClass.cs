/*
 * Lists USPS return mail classes; only the first member has a Description, because its hyphen
 * cannot appear in an identifier, so the others are described by their own names.
 */
using System.ComponentModel;

namespace EvlaVia.CarrierApi.Common.Enums.USPS {
    public enum ReturnMailClass {
        [Description("FIRST-CLASS_PACKAGE_RETURN_SERVICE")]
        FIRST_CLASS_PACKAGE_RETURN_SERVICE,
        GROUND_RETURN_SERVICE,
        PRIORITY_MAIL_EXPRESS_RETURN_SERVICE,
        PRIORITY_MAIL_RETURN_SERVICE,
        USPS_GROUND_ADVANTAGE_RETURN_SERVICE,
        DOMESTIC_MATTER_FOR_THE_BLIND
    }
}
