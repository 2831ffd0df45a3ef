/*
 * Reports no stats: GetStats, reachable only through IStatReporter, returns a new empty list.
 */
using System.Collections.Generic;

namespace EVMETEC.Common.Diagnostics
{
    public class NullStatReporter : IStatReporter
    {
        IEnumerable<StatValue> IStatReporter.GetStats()
        {
            return new List<StatValue>();
        }
    }
}
