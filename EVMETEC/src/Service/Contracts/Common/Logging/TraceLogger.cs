/*
 * ILogger that sends messages to a System.Diagnostics TraceSource, named from the
 * App:LoggingTraceSource setting or a built-in default. Title and category are folded into the
 * message text, the level is mapped to a TraceEventType, and each event is written with id 1 and
 * then flushed.
 */
using System;
using System.Diagnostics;
using EVMETEC.Common.Config;

namespace EVMETEC.Service.Contracts.Common.Logging
{
    public class TraceLogger : ILogger
    {
        private readonly TraceSource _traceSource;

        public TraceLogger()
        {
            var traceSource = Configuration.Default.Get("App:LoggingTraceSource");

            // A missing or empty setting falls back to the default source name.
            if (string.IsNullOrEmpty(traceSource))
                traceSource = "Prinetra.Soa";

            _traceSource = new TraceSource(traceSource);
        }

        public void Write(object message)
        {
            // message must not be null, since ToString is called on it.
            _traceSource.TraceEvent(ToTraceEventType(LogLevels.Trace), 1, message.ToString());
            _traceSource.Flush();
        }

        public void Write(object message, LogLevels level)
        {
            _traceSource.TraceEvent(ToTraceEventType(level), 1, message.ToString());
            _traceSource.Flush();
        }

        public void Write(object message, LogLevels level, string title)
        {
            Write($"{title}: {message}", level);
        }

        public void Write(object message, LogLevels level, string title, string category)
        {
            // Example: title "Db", category "Sql" and message "timeout" give "Db (Sql): timeout".
            Write($"{title} ({category}): {message}", level);
        }

        /// <summary>
        /// Debug, Trace and All all become Verbose; None, and any byte value without a named
        /// member, throws ArgumentOutOfRangeException.
        /// </summary>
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
                    return TraceEventType.Verbose;
                default:
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }
    }
}
