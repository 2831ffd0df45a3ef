/*
 * Static entry point for logging that forwards every call to one shared TraceLogger, created the
 * first time the class is used. Error, Info, Warning, Debug and Trace are shortcuts: each shorter
 * overload passes null for the missing title and then category, and the three-argument form calls
 * the four-argument Write with the matching level. Every call therefore ends in a TraceLogger
 * Write overload.
 */
namespace EVMETEC.Service.Contracts.Common.Logging
{
    public static class Logger
    {
        /// <summary>
        /// Created once by the static initializer; because the TraceLogger constructor reads
        /// configuration, any failure there appears as a TypeInitializationException on the first
        /// use of Logger.
        /// </summary>
        private static ILogger LogImplementation { get; } = new TraceLogger();

        /// <summary>
        /// A message without a level is logged at Trace, which TraceLogger maps to Verbose.
        /// </summary>
        public static void Write(object message)
        {
            LogImplementation.Write(message, LogLevels.Trace);
        }

        public static void Write(object message, LogLevels level)
        {
            LogImplementation.Write(message, level);
        }

        public static void Write(object message, LogLevels level, string title)
        {
            LogImplementation.Write(message, level, title);
        }

        public static void Write(object message, LogLevels level, string title, string category)
        {
            LogImplementation.Write(message, level, title, category);
        }

        /// <summary>
        /// Example: Error("disk full") reaches TraceLogger as Write("disk full", Error, null, null)
        /// and is logged as " (): disk full", because null interpolates as empty.
        /// </summary>
        public static void Error(object message)
        {
            Error(message, null);
        }

        public static void Error(object message, string title)
        {
            Error(message, title, null);
        }

        public static void Error(object message, string title, string category)
        {
            Write(message, LogLevels.Error, title, category);
        }

        public static void Info(object message)
        {
            Info(message, null);
        }

        public static void Info(object message, string title)
        {
            Info(message, title, null);
        }

        public static void Info(object message, string title, string category)
        {
            Write(message, LogLevels.Information, title, category);
        }

        public static void Warning(object message)
        {
            Warning(message, null);
        }

        public static void Warning(object message, string title)
        {
            Warning(message, title, null);
        }

        public static void Warning(object message, string title, string category)
        {
            Write(message, LogLevels.Warning, title, category);
        }

        public static void Debug(object message)
        {
            Debug(message, null);
        }

        public static void Debug(object message, string title)
        {
            Debug(message, title, null);
        }

        public static void Debug(object message, string title, string category)
        {
            Write(message, LogLevels.Debug, title, category);
        }

        public static void Trace(object message)
        {
            Trace(message, null);
        }

        public static void Trace(object message, string title)
        {
            Trace(message, title, null);
        }

        public static void Trace(object message, string title, string category)
        {
            Write(message, LogLevels.Trace, title, category);
        }
    }
}
