/*
 * Four application names, valued 0 to 3 in declaration order, so Ship is the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum ApplicationName
    {
        Ship,
        Deliver,
        Pack,
        View
    }
}
