/*
 * Extension methods translating between the library's LogLevels and Microsoft.Extensions.Logging
 * LogLevel. Most values map one to one, but LogLevels.All has no counterpart of its own, so the
 * mapping does not round-trip for All.
 */
using System;
using Microsoft.Extensions.Logging;

namespace EVMETEC.Common.Logging
{
    internal static class LogLevelConversions
    {
        /// <summary>
        /// Fatal becomes Critical; every other shared name maps to the level with the same name.
        /// </summary>
        internal static LogLevel ToMsExtensionsLogLevel(this Logging.LogLevels p21LogLevel)
        {
            switch (p21LogLevel)
            {
                case Logging.LogLevels.Fatal:
                    return LogLevel.Critical;
                case Logging.LogLevels.None:
                    return LogLevel.None;
                case Logging.LogLevels.Debug:
                    return LogLevel.Debug;
                case Logging.LogLevels.Trace:
                // All collapses to Trace, so All converted out and back comes back as Trace.
                case Logging.LogLevels.All:
                    return LogLevel.Trace;
                case Logging.LogLevels.Warning:
                    return LogLevel.Warning;
                case Logging.LogLevels.Error:
                    return LogLevel.Error;
                case Logging.LogLevels.Information:
                    return LogLevel.Information;
                default:
                    // Any value without a case, such as an undefined numeric cast, throws.
                    throw new ArgumentOutOfRangeException("p21LogLevel");
            }
        }

        internal static Logging.LogLevels ToP21LogLevel(this LogLevel msLogLevel)
        {
            switch (msLogLevel)
            {
                case LogLevel.Critical:
                    return Logging.LogLevels.Fatal;
                case LogLevel.None:
                    return Logging.LogLevels.None;
                case LogLevel.Debug:
                    return Logging.LogLevels.Debug;
                case LogLevel.Trace:
                    return Logging.LogLevels.Trace;
                case LogLevel.Warning:
                    return Logging.LogLevels.Warning;
                case LogLevel.Error:
                    return Logging.LogLevels.Error;
                case LogLevel.Information:
                    return Logging.LogLevels.Information;
                default:
                    // Values outside the seven named Microsoft levels throw rather than
                    // defaulting.
                    throw new ArgumentOutOfRangeException("msLogLevel");
            }
        }
    }
}
