/*
 * Four configuration modes valued 0 to 3, with Company as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum ConfigMode
    {
        Company,
        Site,
        PC,
        Group
    }
}
