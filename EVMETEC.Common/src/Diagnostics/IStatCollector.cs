/*
 * Declares a sink that takes one ITimedEvent per RecordStats call.
 */
namespace EVMETEC.Common.Diagnostics
{
    public interface IStatCollector
    {
        void RecordStats(ITimedEvent timedEvent);
    }
}
