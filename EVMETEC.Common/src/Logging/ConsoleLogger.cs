/*
 * A logger for both the library's own ILogger and the Microsoft.Extensions.Logging interface that
 * prints each message to the console. Fatal, Error and Warning go to standard error, and
 * Information, Debug, Trace and All go to standard output; nothing is filtered, since ShouldLog
 * and IsEnabled always report true. Microsoft levels are converted by LogLevelConversions, and the
 * event name is used as the category.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using ILogger = EVMETEC.Common.Logging.ILogger;

namespace EVMETEC.Common.Logging
{
    /// <summary>
    ///     Routes messages to stdout/stderr
    /// </summary>
    public class ConsoleLogger : ILogger, Microsoft.Extensions.Logging.ILogger
    {
        /// <summary>
        ///     Write message to standard output or standard error.
        /// </summary>
        /// <param name="message">Message to Log</param>
        public void Write(
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] object message,
            LogLevels level)
        {
            // A null category leaves the message without a prefix.
            Write(message, level, null);
        }

        public void Write(
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] object message,
            LogLevels level,
            string category)
        {
            // A null message is printed as an empty line rather than failing.
            message = message ?? "";
            if (!string.IsNullOrEmpty(category))
            {
                // prepend category to LogMessage
                message = string.Format("{0}: {1}", category, message);
            }

            switch (level)
            {
                case LogLevels.Fatal:
                case LogLevels.Error:
                case LogLevels.Warning:
                    //write to stderr
                    Console.Error.WriteLine(message);
                    break;
                case LogLevels.Information:
                case LogLevels.Debug:
                case LogLevels.Trace:
                case LogLevels.All:
                    //write to standard output
                    Console.Out.WriteLine(message);
                    break;
                default:
                    // Any level without a case, such as LogLevels.None, throws here.
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }

        public void SetGroupingId(string id)
        {
            // no need to do anything.
        }

        public void Write(Func<object> msgDelegate, LogLevels level, string category)
        {
            // The delegate is always invoked, because this logger never filters.
            Write(msgDelegate.Invoke(), level, category);
        }

        public bool ShouldLog(LogLevels level, string category = null)
        {
            return true;
        }

        public void Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, EventId eventId, TState state, Exception exception,
            Func<TState, Exception, string> formatter)
        {
            // Formatting is deferred into a delegate; a Microsoft level with no mapping throws
            // during conversion.
            Write(new Func<object>(() => formatter.Invoke(state, exception)), logLevel.ToP21LogLevel(), eventId.Name);
        }

        public bool IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel)
        {
            return ShouldLog(LogLevelConversions.ToP21LogLevel(logLevel));
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            // Returns the state itself if it is disposable, otherwise null.
            return state as IDisposable;
        }
    }
}
