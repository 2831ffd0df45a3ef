/*
 * Gathers the telemetry settings for the running application: telemetry key, version,
 * configuration id, instance name and trace level. The constructor taking a key fills these from
 * application configuration and SystemSettings; the parameterless one leaves the defaults. The
 * settings can be exported as a dictionary or a NameValueCollection keyed by lower-cased property
 * names.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using EVMETEC.Common.Config;
using EVMETEC.Common.Context;
using EVMETEC.Common.Logging;

#endregion

namespace EVMETEC.Common.Monitoring
{
    public class Settings
    {
        public int ConfigurationId { get; set; }
        public string AccountId { get; set; } = string.Empty;
        public string FullVersion { get; set; } = string.Empty;
        public string ShortVersion { get; set; } = string.Empty;
        public string TelemetryKey { get; set; } = string.Empty;
        public string CloudRoleInstance { get; set; } = string.Empty;
        public string CloudRoleName { get; set; } = string.Empty;
        public LogLevels TraceLevel { get; set; } = LogLevels.Error;

        ///  <summary>
        ///      Use this constructor most of the time. Will setup telemetry key and other settings using
        ///      Configuration provider.
        ///  </summary>
        ///  <param name="telemetryKey">
        ///      If passed in will not check configuration. This key is used to send telemetry to various sources. 
        ///  </param>
        public Settings(string telemetryKey)
        {
            // An empty argument falls back to App:TelemetryKey, then App:InstrumentationKey.
            if (string.IsNullOrEmpty(telemetryKey))
                telemetryKey = Config.Configuration.Default.Get("App:TelemetryKey") ??
                               Config.Configuration.Default.Get("App:InstrumentationKey");

            var assembly = GetAssemblyName();
            CloudRoleName = assembly.Name ?? "Unknown";

            // The key is kept only on a production server or when App:ForceSendTelemetry parses as
            // true; otherwise it is blanked.
            var sendTelemetry = GetIsProductionServer() || (bool.TryParse(
                Config.Configuration.Default.Get("App:ForceSendTelemetry"), out var forceSendTelemetry) &&
                                                            forceSendTelemetry);
            TelemetryKey = sendTelemetry ? telemetryKey : "";
            AccountId = Config.Configuration.Default.Get("App:SubscriberDomain");
            var version = assembly.Version;
            FullVersion = $"{version.Major}.{version.Minor}.{version.Build}.{version.Revision}";
            ShortVersion = $"{version.Major}.{version.Minor}";
            ConfigurationId = GetConfigurationId();
            CloudRoleInstance = GetInstanceName();
            TraceLevel = GetSystemTraceLevel();
        }

        public Settings()
        {
        }

        private AssemblyName GetAssemblyName()
        {
            // Stack frames run innermost first, so LastOrDefault picks the outermost calling
            // method whose assembly name starts with EVMETEC.
            var mb = new System.Diagnostics.StackTrace().GetFrames()?.Select(f => f.GetMethod())
                .LastOrDefault(m => m.Module.Assembly.FullName.StartsWith("EVMETEC"));
            // Without such a frame, the entry assembly is used, then the executing assembly if the
            // entry assembly is null.
            var a = (mb != null ? mb.Module.Assembly : Assembly.GetEntryAssembly()) ?? Assembly.GetExecutingAssembly();
            return a.GetName();
        }

        [Obsolete("Unused: InstrumentationKey will be blank for non-production systems", true)]
        public bool? IsProduction => default;

        private bool GetIsProductionServer()
        {
            return SystemSettings.IsProductionServer;
        }

        public string GetInstanceName()
        {
            return SystemSettings.InstanceName;
        }

        private int GetConfigurationId()
        {
            try
            {
                return SystemSettings.ConfigurationId;
            }
            catch
            {
                // Any failure reading the configuration id yields 0 instead of failing
                // construction.
                return 0;
            }
        }

        public string GetLicenseConfigKey()
        {
            return SystemSettings.LicenseConfigKey;
        }

        private LogLevels GetSystemTraceLevel()
        {
            // A missing or unparsable App:TraceLevel defaults to Error.
            if (!Enum.TryParse<LogLevels>(Config.Configuration.Default.Get("App:TraceLevel"), true, out var traceLevel))
                return LogLevels.Error;
            return traceLevel;
        }

        public Dictionary<string, string> GetAsDictionary()
        {
            var builder = new Dictionary<string, string>();
            // Reflection covers every public property, including the obsolete IsProduction, which
            // appears with a null value; null values stay null.
            foreach (var prop in GetType().GetProperties())
                builder.Add(prop.Name.ToLower(), prop.GetValue(this)?.ToString());

            return builder;
        }

        public NameValueCollection GetAsNameValueCollection()
        {
            var builder = new NameValueCollection();
            foreach (var prop in GetType().GetProperties())
                builder.Add(prop.Name.ToLower(), prop.GetValue(this)?.ToString());

            return builder;
        }
    }
}
