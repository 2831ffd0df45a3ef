/*
 * Four logout reasons with explicit values 0 to 3; Explicit is the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum PackLogoutReason
    {
        Explicit = 0,

        Inactivity = 1,

        Expired = 2,

        Revoked = 3,
    }
}
