using System;

namespace EVMETEC.Common.Config
{
    /// <summary>
    /// Sets a configuration parameter to a class property
    /// </summary>
    /// <param name="name">Name of the parameter</param>
    [AttributeUsage( AttributeTargets.Property )]
    public sealed class ConfigurationParameterAttribute : Attribute
    {
        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Sets a configuration parameter to a class property
        /// </summary>
        /// <param name="name">Name of the parameter</param>
        public ConfigurationParameterAttribute( string name )
        {
            // This name is used as the full key, so no prefix from LoadInto is applied.
            Name = name;
        }

        /// <summary>
        /// Sets a configuration parameter to a class property
        /// </summary>
        public ConfigurationParameterAttribute()
        {
            // A null name makes LoadInto build the key from the prefix plus the property name.
            Name = null;
        }
    }
}
