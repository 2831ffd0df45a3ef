/*
 * A logger for both logging interfaces that forwards each message as a trace to the Monitoring
 * class. Every write first asks Monitoring.ShouldLogTrace whether the level is wanted, and drops
 * the message if not. The category is accepted but never used.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using EVMETEC.Common.Monitoring;
using ILogger = EVMETEC.Common.Logging.ILogger;

namespace EVMETEC.Common.Logging
{
    public class MonitoringTraceLogger : ILogger, Microsoft.Extensions.Logging.ILogger
    {
        public void Write(object message, LogLevels level)
        {
            if (!ShouldLog(level))
                return;
            // A null message throws here when ToString is called.
            Monitoring.Monitoring.TrackTrace(message.ToString(), level);
        }

        /// <summary>
        /// The category is ignored; the message goes to the same trace as the overload without it.
        /// </summary>
        public void Write(object message, LogLevels level, string category)
        {
            if (!ShouldLog(level))
                return;
            Monitoring.Monitoring.TrackTrace(message.ToString(), level);
        }

        public void SetGroupingId(string id)
        {
            // no need
        }

        public void Write(Func<object> msgDelegate, LogLevels level, string category)
        {
            if (!ShouldLog(level))
                return;
            // The delegate runs only after the level check passes, so a costly message is never
            // built for a filtered level.
            Monitoring.Monitoring.TrackTrace(msgDelegate.Invoke().ToString(), level);
        }

        public bool ShouldLog(LogLevels level, string category = null)
        {
            return Monitoring.Monitoring.ShouldLogTrace(level);
        }

        public void Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, EventId eventId, TState state, Exception exception,
            Func<TState, Exception, string> formatter)
        {
            // The Microsoft level is converted first, which throws for unmapped values; formatting
            // waits until the level check passes.
            Write(new Func<object>(() => formatter.Invoke(state, exception)), logLevel.ToP21LogLevel(), eventId.Name);
        }

        public bool IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel)
        {
            return ShouldLog(logLevel.ToP21LogLevel());
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            // Returns the state itself if it is disposable, otherwise null.
            return state as IDisposable;
        }
    }
}
