/*
 * Six registration statuses valued 0 to 5; only AlreadyRegistered carries a Display name, "Already
 * Registered".
 */
using System.ComponentModel.DataAnnotations;

namespace EvlaVia.Common.Enums
{
    public enum DeviceRegistrationStatus
    {
        Unregistered,
        Registered,
        Inactive,
        Blocked,
        Error,
        [Display(Name = "Already Registered")]
        AlreadyRegistered
    }
}
