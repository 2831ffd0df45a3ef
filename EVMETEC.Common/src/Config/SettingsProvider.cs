/*
 * Defines a name/value ISettingsProvider with two implementations, one over appSettings and one
 * over the cached SystemSettings store. SysConfigurationProvider copies two named config sections,
 * the connection strings and appSettings into Microsoft.Extensions.Configuration keys. It is also
 * its own source, so adding it to a builder registers it directly.
 */
using Microsoft.Extensions.Configuration;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;

namespace EVMETEC.Common.Config
{
    public interface ISettingsProvider
    {
        string GetValue(string name);
        void SetValue(string name, string value);
    }

    public class ConfigurationManagerSettings : ISettingsProvider
    {
        public string GetValue(string name)
        {
            return System.Configuration.ConfigurationManager.AppSettings[name];
        }

        public void SetValue(string name, string value)
        {
            System.Configuration.ConfigurationManager.AppSettings[name] = value;
        }
    }

    public class ApplicationSystemSettings : ISettingsProvider
    {
        public string GetValue(string name)
        {
            // Goes through the SystemSettings cache; if that returns null, reading Value throws
            // NullReferenceException.
            return SystemSettings.GetSetting(name).Value;
        }

        public void SetValue(string name, string value)
        {
            SystemSettings.SetSetting(name, value);
        }
    }

    class SysConfigurationProvider : ConfigurationProvider, IConfigurationSource
    {
        /// <summary>
        /// Maps each config section name to its key prefix.
        /// </summary>
        private static readonly Dictionary<string, string> SectionMap = new Dictionary<string, string>
        {
            { "uiServerSettings", "UiServer" },
            { "authenticationStrings", "Auth" }
        };

        public override void Load()
        {
            foreach(var section in SectionMap)
            {
                var dictionary = System.Configuration.ConfigurationManager.GetSection(section.Key) as System.Collections.Specialized.NameValueCollection;
                if (dictionary == null)
                {
                    continue;
                }

                // Enumerating a NameValueCollection yields its keys.
                foreach (string key in dictionary)
                {
                    // Example: key Port in uiServerSettings becomes "UiServer:Port". Data.Add
                    // throws on a key already present, and Data compares keys ignoring case.
                    Data.Add($"{section.Value}:{key}", dictionary[key]);
                }
            }

            foreach (ConnectionStringSettings conn in System.Configuration.ConfigurationManager.ConnectionStrings)
            {
                // The ConnectionStrings: prefix is the one that GetConnectionString looks up.
                Data.Add($"ConnectionStrings:{conn.Name}", conn.ConnectionString);
            }

            foreach (var key in System.Configuration.ConfigurationManager.AppSettings.AllKeys)
            {
                Data.Add($"App:{key}", System.Configuration.ConfigurationManager.AppSettings[key]);
            }
        }

        /// <summary>
        /// Returns the same instance, so repeated builds share its loaded data.
        /// </summary>
        public IConfigurationProvider Build(IConfigurationBuilder builder) => this;
    }
}
