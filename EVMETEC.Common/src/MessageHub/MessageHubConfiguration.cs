/*
 * Supplies message hub settings through an IMessageHubConfigurationProvider from
 * ConfigurationFactory, with a standard provider that reads application configuration. That
 * provider's constructor requires App:MessageHubUrl and throws when it is empty. Each property
 * reads configuration again on every access.
 */
using System;
using System.Configuration;
using EVMETEC.Common.Config;
using EVMETEC.Common.Context;

namespace EVMETEC.Common.MessageHub
{
    public class MessageHubConfiguration
    {
        /// <summary>
        /// A provider is requested from ConfigurationFactory on every access, not cached.
        /// </summary>
        public static IMessageHubConfigurationProvider Parameters
            => ConfigurationFactory
                .Create<IMessageHubConfigurationProvider, StandardMessageHubConfigurationProvider>();
    }

    internal class StandardMessageHubConfigurationProvider : IMessageHubConfigurationProvider
    {
        public StandardMessageHubConfigurationProvider()
        {
            var uri = Config.Configuration.Default.Get("App:MessageHubUrl");
            if (string.IsNullOrEmpty(uri))
                throw new ConfigurationErrorsException("MessageHubUrl appSetting is not defined.");
        }

        public Uri MessageHubUrl => new Uri(Config.Configuration.Default.Get("App:MessageHubUrl"));

        public string DefaultToken =>
            Context.Context.GenerateToken(Config.Configuration.Default.Get("App:P21User"), new TimeSpan(), "");
    }
}
