/*
 * Declares a source that yields its gathered statistics as StatValue items.
 */
using System.Collections.Generic;

namespace EVMETEC.Common.Diagnostics
{
    public interface IStatReporter
    {
        IEnumerable<StatValue> GetStats();
    }
}
