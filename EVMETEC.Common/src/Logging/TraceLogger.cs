/*
 * A logger for both logging interfaces that writes through System.Diagnostics TraceSource. The
 * default source is named from the App:LoggingTraceSource setting, and a category selects a new
 * TraceSource of that name. Before each event, SystemSettingTraceLogSettings refreshes the
 * source's level and file listeners. If configuration fails while writing, the message goes to a
 * ConsoleLogger instead.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using EVMETEC.Common.Config;
using EVMETEC.Common.Monitoring;
using ILogger = EVMETEC.Common.Logging.ILogger;

namespace EVMETEC.Common.Logging
{
    /// <summary>
    ///     Wrapper class that logs to .net shared TraceSource.
    /// </summary>
    public class TraceLogger : ILogger, Microsoft.Extensions.Logging.ILogger
    {
        public TraceLogger()
        {
            var logTraceCategory =
                EVMETEC.Common.Config.Configuration.Default.Get("App:LoggingTraceSource");
            // Without the setting, a fixed built-in source name is used.
            if (string.IsNullOrEmpty(logTraceCategory))
                logTraceCategory = "Prinetra.Soa";
            _defaultTraceSource = new TraceSource(logTraceCategory);
            _settings = new SystemSettingTraceLogSettings();
        }

        #region Implementation of ILogger

        public void Write([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] object message, LogLevels level)
        {
            Write(message, level, _defaultTraceSource);
        }

        public void Write(
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] object message,
            LogLevels level,
            string category)
        {
            // Each categorised write builds a new TraceSource; level and listener settings come
            // from refreshing it by name.
            var ts = string.IsNullOrEmpty(category) ? _defaultTraceSource : new TraceSource(category);
            Write(message, level, ts);
        }

        private void Write(object message, LogLevels level, TraceSource ts)
        {
            try
            {
                _settings.Refresh(ts);
                // Concatenating with an empty string turns a null message into empty text.
                ts.TraceEvent(ToTraceEventType(level), 1, "" + message);
            }
            catch (ConfigurationErrorsException)
            {
                // The "** " prefix marks messages that reached the console because configuration
                // could not be read.
                var m = string.Format("** {0}", message);
                new ConsoleLogger().Write(m, level);
            }
        }

        public void SetGroupingId(string id)
        {
            // An id that is not a GUID is replaced by a new random one, so the activity id is
            // always reset.
            Trace.CorrelationManager.ActivityId = Guid.TryParse(id, out var activityId) ? activityId : Guid.NewGuid();
        }

        public void Write(Func<object> msgDelegate, LogLevels level, string category)
        {
            // Unlike the overload above, only a null category selects the default source here.
            var ts = category == null ? _defaultTraceSource : new TraceSource(category);
            // The check uses the level from the last refresh, since Refresh runs inside Write
            // after it; the delegate is invoked only when the level passes.
            if (!ts.Switch.ShouldTrace(ToTraceEventType(level)))
                return;
            Write(msgDelegate.Invoke(), level, ts);
        }

        public bool ShouldLog(LogLevels level, string category = null)
        {
            var ts = category == null ? _defaultTraceSource : new TraceSource(category);
            return ts.Switch.ShouldTrace(ToTraceEventType(level));
        }

        private TraceEventType ToTraceEventType(LogLevels level)
        {
            switch (level)
            {
                case LogLevels.Fatal:
                    return TraceEventType.Critical;
                case LogLevels.Error:
                    return TraceEventType.Error;
                case LogLevels.Warning:
                    return TraceEventType.Warning;
                case LogLevels.Information:
                    return TraceEventType.Information;
                case LogLevels.Debug:
                case LogLevels.Trace:
                case LogLevels.All:
                    // TraceEventType has no finer levels, so Debug, Trace and All all become
                    // Verbose; None reaches the default and throws.
                    return TraceEventType.Verbose;
                default:
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }

        public void Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, EventId eventId, TState state, Exception exception,
            Func<TState, Exception, string> formatter)
        {
            // The Microsoft event name becomes the category, selecting a TraceSource of that name.
            Write(new Func<object>(() => formatter.Invoke(state, exception)), logLevel.ToP21LogLevel(), eventId.Name);
        }

        public bool IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel)
        {
            return ShouldLog(logLevel.ToP21LogLevel());
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            return state as IDisposable;
        }

        #endregion

        #region Fields

        private readonly ITraceLogSettings _settings;
        private readonly TraceSource _defaultTraceSource;

        #endregion
    }
}
