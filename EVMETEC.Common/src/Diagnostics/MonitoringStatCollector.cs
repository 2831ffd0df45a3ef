/*
 * Forwards each timed event to the monitoring service: external events are tracked as
 * dependencies, all others as metrics.
 */
using EVMETEC.Common.Monitoring;

namespace EVMETEC.Common.Diagnostics
{
    public class MonitoringStatCollector : IStatCollector
    {
        public void RecordStats(ITimedEvent timedEvent)
        {
            if (timedEvent.IsExternal)
            {
                Monitoring.Monitoring.TrackDependency(timedEvent);

            }
            else
            {
                Monitoring.Monitoring.TrackMetric(timedEvent);
            }
        }
    }
}
