/*
 * Three email applications valued 0 to 2, with Ship as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum EmailApplication
    {
        Ship,
        Deliver,
        Messaging
    }
}
