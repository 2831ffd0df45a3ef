/*
 * Three billing types valued 0 to 2, with Standard as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum BillingType
    {
        Standard,
        Custom,
        None
    }
}
