/*
 * Resolves which class to instantiate for an interface. FactoryTypesConfigurationProvider reads
 * the factoryTypes config section into a TypeRegistry once. ConfigurationFactory.Create looks the
 * interface up first in the current context's registry and then in that one. It builds the found
 * type by reflection, or the compile-time default when no type is registered.
 */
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

    class FactoryTypesConfigurationProvider : IConfigurationFactoryConfigurationProvider
    {
        public TypeRegistry TypeRegistry { get; }

        public FactoryTypesConfigurationProvider()
        {
            TypeRegistry = new TypeRegistry();
            // A missing section leaves the registry empty, so every Create falls through to its
            // default.
            if (!(System.Configuration.ConfigurationManager.GetSection("factoryTypes") is NameValueCollection factoryTypesConfig))
            {
                return;
            }
            
            foreach (string key in factoryTypesConfig.Cast<string>())
            {
                // An entry that fails to resolve or be added is skipped silently, and the
                // remaining entries are still used.
                try
                {
                    string value = factoryTypesConfig[key];
                    // The key names the interface and the value names the implementation; both
                    // strings are resolved to types here.
                    TypeRegistry.Add(Environment.AppDomainInfo.GetType(key), Environment.AppDomainInfo.GetType(value));
                }
                catch
                {
                    // ignored
                }
            }
        }
    }
}

namespace EVMETEC.Common
{
    /// <summary>
    /// Creates the implementation registered for an interface: first in the context's type
    /// registry, then in the factoryTypes section; without one, the given default.
    /// </summary>
    public static class ConfigurationFactory
    {
        /// <summary>
        /// Built when ConfigurationFactory is first used. It may be replaced or set to null, and
        /// null simply turns off the config lookup.
        /// </summary>
        public static Config.IConfigurationFactoryConfigurationProvider ConfigurationProvider { get; set; } = new Config.FactoryTypesConfigurationProvider();

        public static TInterface Create<TInterface, TDefault>() where TDefault : TInterface, new()
        {
            var type = GetRegisteredType(typeof(TInterface));
            if (type == null)
                return new TDefault();

            try
            {
                // Needs a public parameterless constructor. The result is cast to TInterface
                // inside the try, so a registered type that does not implement it also lands in
                // the catch.
                return (TInterface)System.Activator.CreateInstance(type);
            }
            catch (System.Exception e)
            {
                // Every creation failure becomes InvalidTypeParameterException carrying the
                // interface name, which SilentCreate relies on to fall back to the default.
                throw new Exceptions.InvalidTypeParameterException($"{type.FullName} registered for {typeof(TInterface).FullName} could not be created: {e.Message}", typeof(TInterface).FullName);
            }
        }

        /// <summary>
        /// As Create, but a registered type that cannot be created gives the default instead.
        /// </summary>
        public static TInterface SilentCreate<TInterface, TDefault>() where TDefault : TInterface, new()
        {
            try
            {
                return Create<TInterface, TDefault>();
            }
            catch (Exceptions.InvalidTypeParameterException)
            {
                return new TDefault();
            }
        }

        private static System.Type GetRegisteredType(System.Type interfaceType)
        {
            // For the same interface, the context registry wins over the config section.
            if (Context.Context.GetTypeRegistry().TryGetValue(interfaceType, out var type))
                return type;
            return ConfigurationProvider?.TypeRegistry != null && ConfigurationProvider.TypeRegistry.TryGetValue(interfaceType, out type) ? type : null;
        }
    }
}
