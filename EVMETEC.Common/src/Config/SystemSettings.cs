/*
 * Serves named settings from a pluggable ISystemSettings store through a process-wide cache.
 * GetSetting returns an unexpired cached entry; otherwise it fetches from the store, caches the
 * result with a lifetime and logs a value change. On a failed fetch it falls back to the last
 * cached value, even an expired one. SetSetting writes the cache first and then the store, and
 * without a registered store NullSystemSettings gives empty values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace EVMETEC.Common.Config
{
    public static class SystemSettings
    {
        /// <summary>
        /// Chosen once when SystemSettings is first touched. Assigning it later switches the store
        /// but leaves the cached entries in place.
        /// </summary>
        public static ISystemSettings SettingsProvider { get; set; } = ConfigurationFactory.Create<ISystemSettings, NullSystemSettings>();

        /// <summary>
        /// A zero expiration, the default, means the cache's one-hour default lifetime.
        /// </summary>
        public static SystemSetting GetSetting(string name, TimeSpan expiration = default)
        {
            return GetSetting(name, new SystemSettingRetrievalOptions{ CacheExpiration = expiration });
        }
        
        public static SystemSetting GetSetting(string name, SystemSettingRetrievalOptions options)
        {
            // On a miss, cachedSetting may still hold the expired entry, which the change log and
            // the error fallback below use.
            if (SystemSettingsCache.TryGet(name, out var cachedSetting))
            {
                return cachedSetting;
            }

            try
            {
                // A null result makes Enter throw on setting.Name, and the catch then returns the
                // old cached value.
                var setting = SettingsProvider.GetSetting(name);
                SystemSettingsCache.Enter(setting, options.CacheExpiration);

                // Example: cached "5" has expired and the store now gives "6", so the change from
                // 5 to 6 is logged. On a first fetch the message reads from null to the new value,
                // unless that value is null too.
                if (setting?.Value != cachedSetting?.Value)
                {
                    Logging.Logger.Info($"Value of the system_setting {name} was changed from {cachedSetting?.Value ?? "null"} to {setting?.Value ?? "null"}.");
                }
               
                return setting;
            }
            catch (Exception e)
            {
                if (options.LogErrors)
                {
                    Logging.Logger.Error($"Error while fetching setting from DB: {e.Message}");
                }

                // Returns the stale value after expiry, or null when the name was never cached.
                return cachedSetting;
            }
        }

        /// <summary>
        /// ToList copies, so callers may change the list freely.
        /// </summary>
        public static List<SystemSetting> GetAllSettings() => SettingsProvider.GetAllSettings().ToList();

        public static SystemSetting SetSetting(string name, string value)
        {
            // The cache takes the new value first with the default lifetime, and keeps it even if
            // the store call then throws.
            SystemSettingsCache.Enter(new SystemSetting {Name = name, Value = value});
            return SettingsProvider.SetSetting(name, value);
        }

        /// <summary>
        /// These four members pass straight to the store and are never cached.
        /// </summary>
        public static int ConfigurationId => SettingsProvider.GetConfigurationId();

        public static string LicenseConfigKey => SettingsProvider.GetLicenseConfigKey();

        public static bool IsProductionServer => SettingsProvider.IsProductionServer;

        public static string InstanceName => SettingsProvider.InstanceName;
    }

    public class SystemSetting
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public interface ISystemSettings
    {
        SystemSetting GetSetting(string name);

        IDictionary<string, SystemSetting> GetSettings(IEnumerable<string> names);

        int GetConfigurationId();

        string GetLicenseConfigKey();

        bool IsProductionServer { get; }

        string InstanceName { get; }

        SystemSetting SetSetting(string name, string value);

        IEnumerable<SystemSetting> GetAllSettings();
    }

    /// <summary>
    /// Fallback store: settings carry the name with a null Value, writes are echoed back, and
    /// nothing persists.
    /// </summary>
    public class NullSystemSettings : ISystemSettings
    {
        public SystemSetting GetSetting(string name) => new SystemSetting {Name = name};

        public IDictionary<string, SystemSetting> GetSettings(IEnumerable<string> names)
        {
            IDictionary<string, SystemSetting> settings = new Dictionary<string, SystemSetting>();
            foreach (string name in names)
            {
                settings[name] = new SystemSetting {Name = name};
            }

            return settings;
        }

        public IEnumerable<SystemSetting> GetAllSettings() => new List<SystemSetting>();

        public SystemSetting SetSetting(string name, string value) => new SystemSetting { Name = name, Value = value };
        
        public int GetConfigurationId() => -1;

        public string GetLicenseConfigKey() => "";

        public bool IsProductionServer => false;
        public string InstanceName => "0.null";
    }

    public class SystemSettingRetrievalOptions
    {
        /// <summary>
        /// Zero means the cache default; LogErrors controls only the error log in GetSetting.
        /// </summary>
        public TimeSpan CacheExpiration { get; set; } = TimeSpan.Zero;
        public bool LogErrors { get; set; } = true;
    }

    static class SystemSettingsCache
    {
        public static TimeSpan DefaultExpiration { get; set; } = TimeSpan.FromHours(1);
        /// <summary>
        /// Keyed by setting Name and shared by all threads; AddOrUpdate and TryGetValue keep each
        /// single access atomic.
        /// </summary>
        private static readonly ConcurrentDictionary<string, CachedSystemSetting> CachedSystemSettings = new ConcurrentDictionary<string, CachedSystemSetting>();

        public static bool TryGet(string name, out SystemSetting setting)
        {
            setting = default;
            if (!CachedSystemSettings.TryGetValue(name, out var cachedSetting))
            {
                return false;
            }

            // The stored setting comes back even when it has expired, together with false, so
            // callers can fall back to it.
            setting = cachedSetting.Setting;
            return setting != null && !cachedSetting.Expired;
        }

        public static void Enter(SystemSetting setting, TimeSpan expiration = default)
        {
            if (expiration == TimeSpan.Zero)
            {
                expiration = DefaultExpiration;
            }

            CachedSystemSetting settingToCache = new CachedSystemSetting
            {
                Setting = setting,
                Expiration = DateTime.Now + expiration
            };

            // Replaces any existing entry for the name outright.
            CachedSystemSettings.AddOrUpdate(setting.Name, settingToCache, (name, settingToUpdate) => settingToCache);
        }
    }

    class CachedSystemSetting
    {
        public SystemSetting Setting { get; set; }
        /// <summary>
        /// An entry made without setting Expiration counts as expired at once, since Expired uses
        /// &lt;=.
        /// </summary>
        public DateTime Expiration { get; set; } = DateTime.Now;
        public bool Expired => Expiration <= DateTime.Now;
    }
}
