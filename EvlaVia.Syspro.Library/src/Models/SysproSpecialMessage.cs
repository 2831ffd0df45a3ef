/*
 * Static notice flags for freight and insurance. Because they are static, every caller in the
 * process reads and writes the same values until they are set again.
 */
namespace EvlaVia.Syspro.Library.Models
{
    internal static class SysproSpecialMessage
    {
        internal static bool IsCODNotice { get; set; }

        internal static bool IsCollectNotice { get; set; }

        internal static bool IsPrepaidNotice { get; set; }

        internal static bool IsThirdPartyNotice { get; set; }

        internal static bool IsFreeFreightNotice { get; set; }

        internal static bool IsNoInsuranceNotice { get; set; }
    }
}
