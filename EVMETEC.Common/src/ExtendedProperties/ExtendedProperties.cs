/*
 * A retired stub marked Obsolete at error level: All returns an empty array and IsAll throws
 * NotSupportedException on every call.
 */
namespace EVMETEC.Common.ExtendedProperties
{
    [System.Obsolete("Use EVMETEC.Business.Common.ExtendedProperties", true)]
    public static class ExtendedProperties
    {

        public static string[] All => System.Array.Empty<string>();

        public static bool IsAll(string baseName, string[] extendedProperties)
        {
            throw new System.NotSupportedException();
        }
    }
}
