/*
 * Four scale models valued 0 to 3 in declaration order.
 */
namespace EvlaVia.Common.Enums
{
    public enum HIDScale
    {
        FairbanksScale21854,
        MettlerToledoPS,
        Edlund,
        Optima
    }
}
