/*
 * Two authentication modes numbered explicitly from 1, so the default value 0 names neither.
 */
namespace EvlaVia.Common.Enums
{
    public enum P21ApiAuthMode
    {
        ApiUserLogin = 1,

        ConsumerKey = 2,
    }
}
