/*
 * Lists the units a reported statistic can be expressed in.
 */
namespace EVMETEC.Common.Diagnostics
{
    public enum ReportingUnit
    {
        None,
        Bytes,
        TimeSpan
    }
}
