using System;
using EVMETEC.Common.Context;

namespace EVMETEC.Common.Logging
{
    /// <summary>
    ///     Provides methods to methods to log events.
    /// </summary>
    /// <remarks>
    ///     Logger uses an instance of a <see cref="ILogger" /> to log events.
    /// </remarks>
    public static class Logger
    {
        /// <summary>
        ///     Gets or sets the ILogger instance.
        /// </summary>
        /// <value>
        ///     The <see cref="ILogger" /> instance that will be used by <see cref="Logger" /> functions.
        /// </value>
        public static ILogger LogImplementation { get; set; } = GetLogImplementation();

        private static ILogger GetLogImplementation()
        {
            try
            {
                return ConfigurationFactory.SilentCreate<ILogger, ConsoleLogger>();
            }
            catch
            {
                var csl = new ConsoleLogger();
                LogImplementation = csl;
                return csl;
            }
        }

        /// <summary>
        ///     Writes message to underlying log implementation.
        /// </summary>
        /// <param name="message">Object to be logged.</param>
        /// <param name="level">severity of the message <see cref="LogLevels" />.</param>
        public static void Write(object message, LogLevels level)
        {
            LogImplementation.Write(message, level);
        }

        /// <summary>
        ///     Writes message to underlying log implementation.
        /// </summary>
        /// <param name="message">Object to be logged.</param>
        /// <param name="level">severity of the message <see cref="LogLevels" />.</param>
        /// <param name="category">
        ///     List of Log Writers names (<see cref="ILogger" />), other than the default ,that the message need to be sent to
        ///     e.g. ElectronicDataLogs.
        /// </param>
        public static void Write(object message, LogLevels level, string category)
        {
            LogImplementation.Write(message, level, category);
        }

        public static void SetGroupingId(string guid)
        {
            LogImplementation.SetGroupingId(guid);
        }

        /// <summary>
        ///     Writes message to underlying log implementation.
        /// </summary>
        /// <param name="msgDelegate">Delegate to retrieve the message to be logged</param>
        /// <param name="level">severity of the message <see cref="LogLevels" />.</param>
        /// <param name="category">
        ///     List of Log Writers names (<see cref="ILogger" />), other than the default ,that the message need to be sent to
        ///     e.g. ElectronicDataLogs.
        /// </param>
        public static void Write(Func<object> msgDelegate, LogLevels level, string category = null)
        {
            LogImplementation.Write(msgDelegate, level, category);
        }

        /// <summary>
        ///     Indicates if logging should be done for particular level and category
        /// </summary>
        /// <param name="level">severity of the message <see cref="LogLevels" />.</param>
        /// <param name="category">
        ///     List of Log Writers names (<see cref="ILogger" />), other than the default ,that the message need to be sent to
        ///     e.g. ElectronicDataLogs.
        /// </param>
        /// <returns>true if logging is enabled, false if not</returns>
        public static bool ShouldLog(LogLevels level, string category = null)
        {
            return LogImplementation.ShouldLog(level, category);
        }

        public static void Error(object message)
        {
            Error(message, null);
        }

        public static void Error(object message, string category)
        {
            Write(message, LogLevels.Error, category);
        }

        public static void Info(object message)
        {
            Info(message, null);
        }

        public static void Info(object message, string category)
        {
            Write(message, LogLevels.Information, category);
        }

        public static void Warning(object message)
        {
            Warning(message, null);
        }

        public static void Warning(object message, string category)
        {
            Write(message, LogLevels.Warning, category);
        }

        public static void Debug(object message)
        {
            Debug(message, null);
        }

        public static void Debug(object message, string category)
        {
            Write(message, LogLevels.Debug, category);
        }

        public static void Trace(object message)
        {
            Trace(message, null);
        }

        public static void Trace(object message, string category)
        {
            Write(message, LogLevels.Trace, category);
        }
    }
}
