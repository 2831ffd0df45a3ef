/*
 * Three site modes valued 0 to 2, with ContainerId as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum SiteMode
    {
        ContainerId,
        OrderId,
        ItemId
    }
}
