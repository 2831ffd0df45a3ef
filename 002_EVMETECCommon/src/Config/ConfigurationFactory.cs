using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using EVMETEC.Common.Collections;

namespace EVMETEC.Common.Config
{
    public interface IConfigurationFactoryConfigurationProvider
    {
        TypeRegistry TypeRegistry { get; }
    }

    /// <summary>
    /// Key and value of each factoryTypes entry are resolved to types and registered as a pair. A
    /// missing section leaves the registry empty.
    /// </summary>
    class FactoryTypesConfigurationProvider : IConfigurationFactoryConfigurationProvider
    {
        public TypeRegistry TypeRegistry { get; }

        public FactoryTypesConfigurationProvider()
        {
            TypeRegistry = new TypeRegistry();
            if (!(System.Configuration.ConfigurationManager.GetSection("factoryTypes") is NameValueCollection factoryTypesConfig))
            {
                return;
            }
            
            foreach (string key in factoryTypesConfig.Cast<string>())
            {
                // An entry whose lookup or registration throws is skipped, so the remaining
                // entries still load.
                try
                {
                    string value = factoryTypesConfig[key];
                    TypeRegistry.Add(Factory.GetType(key), Factory.GetType(value));
                }
                catch
                {
                    // ignored
                }
            }
        }
    }
}
