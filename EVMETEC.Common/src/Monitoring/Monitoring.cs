using System.Diagnostics;
using EVMETEC.Common.Diagnostics;
using EVMETEC.Common.Logging;

namespace EVMETEC.Common.Monitoring
{
    /// <summary>
    /// Telemetry sink: traces, dependencies and metrics go to the trace listeners, tagged with the
    /// telemetry key of <see cref="Settings"/>; nothing is sent while that key is blank.
    /// </summary>
    public static class Monitoring
    {
        private static Settings _settings;

        public static Settings Settings
        {
            get => _settings ?? (_settings = new Settings(null));
            set => _settings = value;
        }

        private static bool Enabled => !string.IsNullOrEmpty(Settings.TelemetryKey);

        public static bool ShouldLogTrace(LogLevels level) => Enabled && level != LogLevels.None && level <= Settings.TraceLevel;

        public static void TrackTrace(string message, LogLevels level)
        {
            if (ShouldLogTrace(level))
                Trace.WriteLine($"{level}: {message}", Settings.TelemetryKey);
        }

        public static void TrackDependency(ITimedEvent timedEvent)
        {
            if (Enabled)
                Trace.WriteLine($"dependency {timedEvent.Category} {timedEvent.Target} {timedEvent.Name} {timedEvent.StartTime:o} {timedEvent.Duration} {timedEvent.ResultCode} {(timedEvent.IsSuccess ? "success" : "failure")}", Settings.TelemetryKey);
        }

        public static void TrackMetric(ITimedEvent timedEvent)
        {
            if (Enabled)
                Trace.WriteLine($"metric {timedEvent.Category} {timedEvent.Name} {timedEvent.Duration.TotalMilliseconds}", Settings.TelemetryKey);
        }
    }
}
