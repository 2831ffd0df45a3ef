/*
 * A stat collector whose RecordStats ignores every event it is given.
 */
namespace EVMETEC.Common.Diagnostics
{
    public class NullCollector : IStatCollector
    {
        public void RecordStats(ITimedEvent timedEvent) { }
    }
}
