/*
 * Exposes seven credential strings through static properties that read from a swappable provider.
 * By default ConfigurationFactory chooses the provider and falls back to
 * ConfigurationManagerAuthenticationProvider. That provider copies the authenticationStrings
 * config section into a dictionary once and maps its keys to the properties on each read. Setting
 * ConfigProvider replaces the source for all later reads.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using EVMETEC.Common.Logging;

namespace EVMETEC.Common.Config
{
    public static class AuthenticationConfiguration
    {
        private static IAuthenticationConfigurationProvider _provider;

        public static IAuthenticationConfigurationProvider ConfigProvider
        {
            // Created lazily on first read and then reused; assigning null makes the next read
            // create a provider again.
            get => _provider ?? (_provider = ConfigurationFactory.Create<IAuthenticationConfigurationProvider, ConfigurationManagerAuthenticationProvider>());
            set => _provider = value;
        }

        /// <summary>
        /// Each property asks the provider for AuthenticationParameters anew, and with the default
        /// provider that builds a fresh object on every property read.
        /// </summary>
        public static string DatabaseUser => ConfigProvider.AuthenticationParameters.DatabaseUser;
        public static string DatabasePassword => ConfigProvider.AuthenticationParameters.DatabasePassword;
        public static string ApplicationUser => ConfigProvider.AuthenticationParameters.ApplicationUser;
        public static string ApplicationPassword => ConfigProvider.AuthenticationParameters.ApplicationPassword;
        public static string AuthenticationDomain => ConfigProvider.AuthenticationParameters.AuthenticationDomain;
        public static string AuthenticationUser => ConfigProvider.AuthenticationParameters.AuthenticationUser;
        public static string AuthenticationPassword => ConfigProvider.AuthenticationParameters.AuthenticationPassword;
    }

    public interface IAuthenticationConfigurationProvider
    {
        AuthenticationParameters AuthenticationParameters { get; }
    }

    public class AuthenticationParameters
    {
        public string DatabaseUser { get; set; }
        public string DatabasePassword { get; set; }
        public string ApplicationUser { get; set; }
        public string ApplicationPassword { get; set; }
        public string AuthenticationDomain { get; set; }
        public string AuthenticationUser { get; set; }
        public string AuthenticationPassword { get; set; }
    }

    class ConfigurationManagerAuthenticationProvider : IAuthenticationConfigurationProvider
    {
        /// <summary>
        /// Snapshot of the section taken in the constructor, so later config changes are not seen.
        /// </summary>
        private readonly Dictionary<string, string> _authStrings = new Dictionary<string, string>();

        public ConfigurationManagerAuthenticationProvider()
        {
            var authStrings = System.Configuration.ConfigurationManager.GetSection("authenticationStrings") as NameValueCollection;
            // If the section is missing or is not a NameValueCollection, the warning is logged and
            // the dictionary stays empty, so every property comes back null.
            if (authStrings == null)
            {
                Logger.Warning("Configuration block <authenticationStrings> not found");
                return;
            }

            // Indexer assignment keeps the last value if a key repeats.
            foreach (string key in authStrings.AllKeys)
            {
                _authStrings[key] = authStrings[key];
            }
        }

        private string GetAuthString(string name)
        {
            // An absent key gives null rather than throwing.
            return _authStrings.TryGetValue(name, out var value) ? value : null;
        }

        /// <summary>
        /// Fixed mapping from section key names to properties. A new object is built each time, so
        /// changes made to it do not reach the provider.
        /// </summary>
        public AuthenticationParameters AuthenticationParameters => new AuthenticationParameters
        {
            DatabaseUser = GetAuthString("DbLogID"),
            DatabasePassword = GetAuthString("DbLogPass"),
            ApplicationUser = GetAuthString("P21User"),
            ApplicationPassword = GetAuthString("P21Password"),
            AuthenticationDomain = GetAuthString("UNCDomain"),
            AuthenticationUser = GetAuthString("UNCLogin"),
            AuthenticationPassword = GetAuthString("UNCLoginPass")
        };
    }
}
