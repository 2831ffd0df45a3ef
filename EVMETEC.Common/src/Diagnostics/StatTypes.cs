/*
 * Names the statistic kinds a value can represent, None included.
 */
namespace EVMETEC.Common.Diagnostics
{
    public enum StatTypes 
    {
        None,
        Total,
        Count,
        Mean,
        Median,
        Mode,
        Min,
        Max,
        Range,
        Stdev
    }
}
