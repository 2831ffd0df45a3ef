/*
 * Lists the StatInfo of each stat a reporter returns, copied into a list so that GetStats runs
 * once per call.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVMETEC.Common.Diagnostics
{
    public static class StatReporterExtensions
    {
        public static IEnumerable<StatInfo> GetAvailableStats(this IStatReporter reporter)
        {
            return reporter.GetStats().Select(stat => stat.StatInfo).ToList();
        }
    }
}
