/*
 * Refreshes a TraceSource from system settings on each call: it sets the switch level, then turns
 * file logging on or off. Levels come from a per-source setting with a default fallback, parsed
 * case-insensitively as SourceLevels. File logging is switched by removing every
 * TextWriterTraceListener from the source and stashing it in a static dictionary keyed by source
 * name; turning it back on restores the stash. Failures are reported through the source itself and
 * leave its current state as it was.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using EVMETEC.Common.Config;

namespace EVMETEC.Common.Logging
{
    public class SystemSettingTraceLogSettings : ITraceLogSettings
    {
        public void Refresh(TraceSource ts)
        {
            SourceLevels logLevel;
            if (TryGetLogLevel(ts, out logLevel))
            {
                // The change is traced before the new level is applied, so it is filtered by the
                // old level.
                if (ts.Switch.Level != logLevel)
                {
                    ts.TraceInformation(string.Format(
                        "Trace level of trace source {0} is changed from {1} to {2}",
                        ts.Name, ts.Switch.Level, logLevel));
                    ts.Switch.Level = logLevel;
                }
            }
            else
                ts.TraceEvent(TraceEventType.Error, 1,
                    "Could not parse trace log level for " + ts.Name + ". Retaining existing log level.");

            bool shouldFileLog;
            // If the flag cannot be read, listeners are left exactly as they are.
            if (!TryGetIfFileLoggingEnabled(ts, out shouldFileLog))
                return;
            if (shouldFileLog)
            {
                IEnumerable<TraceListener> disabledListeners;
                // TryRemove both restores the stashed listeners and clears the entry, so a second
                // enable does nothing until they are disabled again.
                if (_disabledTraceListeners.TryRemove(ts.Name, out disabledListeners))
                {
                    ts.Listeners.AddRange(disabledListeners.ToArray());
                    ts.TraceEvent(TraceEventType.Information, 1, "File logging enabled for " + ts.Name);
                }
            }
            else
            {
                //The following check will prevent unnecessary processing. If there are no
                //file listeners left we won't need to do anything
                var textWriterListeners =
                    ts.Listeners.Cast<TraceListener>().Where(t => typeof(TextWriterTraceListener).IsAssignableFrom(t.GetType()))
                        .ToArray();
                IEnumerable<TraceListener> disabledListeners;
                if (_disabledTraceListeners.TryGetValue(ts.Name, out disabledListeners))
                {
                    if (!textWriterListeners.Any())
                        return;
                }

                if (!textWriterListeners.Any())
                    return;

                // The disabled message is traced only the first time, and before removal, so file
                // listeners still receive it.
                if (!_disabledTraceListeners.TryGetValue(ts.Name, out disabledListeners))
                    ts.TraceEvent(TraceEventType.Information, 1, "File logging disabled for " + ts.Name);
                foreach (var listener in textWriterListeners)
                {
                    ts.Listeners.Remove(listener);
                }

                // If listeners were already stashed, newly added file listeners are appended, so
                // re-enabling restores all of them.
                _disabledTraceListeners.AddOrUpdate(ts.Name, textWriterListeners,
                    (key, existing) => existing.Concat(textWriterListeners).ToArray());
            }
        }

        /// <summary>
        /// The dictionary is static and keyed by name, so every instance and every TraceSource with
        /// the same name share one stash.
        /// </summary>
        private static ConcurrentDictionary<string, IEnumerable<TraceListener>> _disabledTraceListeners =
            new ConcurrentDictionary<string, IEnumerable<TraceListener>>();

        private static SystemSetting GetSetting(string settingName)
        {
            // Refresh can run before every write, so lookups ask for a five-minute cache and no
            // error logging.
            var options = new SystemSettingRetrievalOptions
            {
                CacheExpiration = TimeSpan.FromMinutes(5),
                LogErrors = false
            };
            return SystemSettings.GetSetting(settingName, options);
        }

        private static bool TryGetLogLevel(TraceSource ts, out SourceLevels logLevel)
        {
            try
            {
                // Example: source "App.Data" reads setting "logging_level_app_data"; a missing or
                // unparsable value falls through to "logging_level_default".
                if (Enum.TryParse(GetSetting(("logging_level_" + ts.Name.ToLowerInvariant()).Replace(".", "_"))?.Value, true, out logLevel))
                    return true;

                if (Enum.TryParse(GetSetting("logging_level_default")?.Value, true, out logLevel))
                    return true;

                // The out value is required but ignored by Refresh when the result is false.
                logLevel = SourceLevels.Off;
                ts.TraceEvent(TraceEventType.Error, 1,
                    "Trace log level refresh failed. No setting found for " + ts.Name +
                    ". Retaining existing log level.");
                return false;
            }
            catch (Exception ex)
            {
                logLevel = SourceLevels.Off;
                ts.TraceEvent(TraceEventType.Error, 1,
                    string.Format("Trace log level refresh failed ({0}). Retaining existing log level.", ex));
                return false;
            }
        }

        private static bool TryGetIfFileLoggingEnabled(TraceSource ts, out bool isEnabled)
        {
            try
            {
                string setting;
                var tmp = GetSetting(("logging_logtofile_" + ts.Name.ToLowerInvariant()).Replace(".", "_"))?.Value;
                if (!string.IsNullOrEmpty(tmp))
                {
                    setting = tmp;
                    // Only "Y" in any case enables; any other non-empty value disables file
                    // logging.
                    isEnabled = setting.ToUpperInvariant() == "Y";
                    return true;
                }


                tmp = GetSetting("logging_logtofile_default")?.Value;
                if (!string.IsNullOrEmpty(tmp))
                {
                    setting = tmp;
                    isEnabled = setting.ToUpperInvariant() == "Y";
                    return true;
                }

                ts.TraceEvent(TraceEventType.Error, 1, "No setting found for LogToFile flag for " + ts.Name +
                                                       ". No change in file log listeners will be made.");
                isEnabled = true;
                return false;
            }
            catch (Exception e)
            {
                ts.TraceEvent(TraceEventType.Error, 1,
                    string.Format(
                        "Could not get LogToFile flag for {0}. Exception : ({1}). No change in file log listeners will be made.",
                        ts.Name, e));
                isEnabled = false;
                return false;
            }
        }
    }
}
