/*
 * Accumulates running statistics for timed events: request count, totals, means, minimums and
 * maximums of duration and content size. Each RecordStats call first adds to the totals and the
 * count, then recomputes both means from them, then updates the extremes, so the fields always
 * describe every event recorded so far. The fields are shared across calls and updated without
 * locking. Any exception during recording is swallowed, which can leave the fields partly updated
 * for that event. GetStats hands the same field objects back in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETEC.Common.Diagnostics
{
    public class BasicStatCollector : IStatCollector, IStatReporter
    {
        /// <summary>
        /// Running totals and the count are the base the means are derived from; they are never
        /// reset.
        /// </summary>
        private readonly StatValue<TimeSpan> _totalDuration = new StatValue<TimeSpan>("Duration", StatTypes.Total, ReportingUnit.TimeSpan, "");
        private readonly StatValue<long> _totalSize = new StatValue<long>("Size", StatTypes.Total, ReportingUnit.Bytes, "");
        private readonly StatValue<int> _requestCount = new StatValue<int>("Request", StatTypes.Count, ReportingUnit.None, "");

        /// <summary>
        /// Means are recomputed from the totals after every event. For example, durations of 100 ms
        /// and 300 ms give a total of 400 ms over 2 requests, so the mean is 200 ms.
        /// </summary>
        private readonly StatValue<TimeSpan> _meanDuration = new StatValue<TimeSpan>("Duration", StatTypes.Mean, ReportingUnit.TimeSpan, "");
        private readonly StatValue<double> _meanSize = new StatValue<double>("Size", StatTypes.Mean, ReportingUnit.Bytes, "");

        /// <summary>
        /// Both extremes start at TimeSpan's default of zero.
        /// </summary>
        private readonly StatValue<TimeSpan> _minDuration = new StatValue<TimeSpan>("Duration", StatTypes.Min, ReportingUnit.TimeSpan, "");
        private readonly StatValue<TimeSpan> _maxDuration = new StatValue<TimeSpan>("Duration", StatTypes.Max, ReportingUnit.TimeSpan, "");

        private readonly StatValue<double> _minSize = new StatValue<double>("Size", StatTypes.Min, ReportingUnit.Bytes, "");
        private readonly StatValue<double> _maxSize = new StatValue<double>("Size", StatTypes.Max, ReportingUnit.Bytes, "");

        public void RecordStats(ITimedEvent timedEvent)
        {
            try
            {
                _totalDuration.Value += timedEvent.Duration;
                // A null Contents counts as size 0, so such an event still raises the count and
                // pulls the mean size down.
                int size = timedEvent.Contents?.Length ?? 0;
                _totalSize.Value += size;
                _requestCount.Value++;

                _meanDuration.Value = TimeSpan.FromMilliseconds(_totalDuration.Value.TotalMilliseconds / _requestCount.Value);
                _meanSize.Value = (double)_totalSize.Value / (double)_requestCount.Value;

                // The minimums start at zero, and no real value would ever be below that, so the
                // first event seeds them directly. Later events only lower them.
                if (_requestCount.Value > 1)
                {
                    if (timedEvent.Duration < _minDuration.Value)
                    {
                        _minDuration.Value = timedEvent.Duration;
                    }

                    if (size < _minSize.Value)
                    {
                        _minSize.Value = size;
                    }
                }
                else
                {
                    _minDuration.Value = timedEvent.Duration;
                    _minSize.Value = size;
                }

                // The maximums need no seeding, because any positive first value beats their
                // starting zero.
                if (timedEvent.Duration > _maxDuration.Value)
                {
                    _maxDuration.Value = timedEvent.Duration;
                }

                if (size > _maxSize.Value)
                {
                    _maxSize.Value = size;
                }

            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Listed in a fixed order: count first, then the duration stats, then the size stats.
        /// </summary>
        public IEnumerable<StatValue> GetStats()
        {
            return new List<StatValue>
            {
                _requestCount,
                _totalDuration,
                _meanDuration,
                _minDuration,
                _maxDuration,
                _totalSize,
                _meanSize,
                _minSize,
                _maxSize
            };
        }
    }
}
