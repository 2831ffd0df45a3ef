using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Configuration;
using PropertyInfo = System.Reflection.PropertyInfo;

namespace EVMETEC.Common.Config
{
    /// <summary>
    /// System Settings Wrapper Class for App.Config File
    /// </summary>
    public class Configuration
    {
        private readonly IConfiguration _config;

        /// <summary>
        /// Gets the system settings
        /// </summary>
        /// <value>The system settings.</value>
        public NameValueCollection Settings
        {
            get
            {
                // Built fresh on every read, so later changes show up but each access costs a full
                // copy. Keys are colon-joined paths such as "ConnectionStrings:Main", and lookups
                // ignore case.
                NameValueCollection settings = new NameValueCollection();

                foreach ( var setting in _config.AsEnumerable() )
                {
                    settings[setting.Key] = setting.Value;
                }

                return settings;
            }
        }

        /// <summary>
        /// Gets the connection strings defined in the configuration
        /// </summary>
        /// <value>The connection strings.</value>
        public ConnectionStringSettingsCollection ConnectionStrings
        {
            get
            {
                ConnectionStringSettingsCollection connections = new ConnectionStringSettingsCollection();

                // A child that has nested keys has a null Value and is still added with a null
                // connection string.
                foreach ( var child in _config.GetSection( "ConnectionStrings" ).GetChildren() )
                {
                    connections.Add( new ConnectionStringSettings
                    {
                        Name = child.Key,
                        ConnectionString = child.Value
                    } );
                }

                return connections;
            }

        }

        /// <summary>
        /// Gets configuration value of the provided key
        /// </summary>
        /// <value>The configuration value</value>
        ///<param name="key">Key to fetch value for</param>
        public string this[ string key ]
        {
            get { return _config[ key ]; }
            // Writes go into the loaded providers in memory only; nothing is saved back to any
            // file.
            set { _config[ key ] = value; }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        public Configuration()
        {
            // Sources later in the chain override earlier ones, so environment variables beat
            // appsettings.xml, which beats the first source.
            _config = _getDefaultBuilder().Build();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        /// <param name="builder">Configuration file providing values to pull from.</param>
        public Configuration( IConfigurationSource builder )
        {
            // The extra source is added after the defaults, so its values override environment
            // variables and appsettings.xml.
            _config = _getDefaultBuilder()
                .Add( builder )
                .Build();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        /// <param name="config">Configuration file providing values to pull from.</param>
        public Configuration( IConfiguration config )
        {
            _config = config;
        }

        public T Get<T>( string key )
        {
            // Returns default(T) when the key is missing; a value that cannot be converted throws.
            return _config.GetValue<T>( key );
        }

        public string Get( string key )
        {
            return Get<string>( key );
        }

        public T GetObject<T>( string section )
        {
            // Returns default(T) when the section is missing or empty.
            return _config.GetSection( section ).Get<T>();
        }

        public NameValueCollection GetValues( string section )
        {
            NameValueCollection values = new NameValueCollection();

            foreach ( var child in _config.GetSection( section ).GetChildren() )
            {
                values[ child.Key ] = child.Value;
            }

            return values;
        }

        private static IConfigurationBuilder _getDefaultBuilder()
        {
            return new Microsoft.Extensions.Configuration.ConfigurationBuilder()
                .Add( new SysConfigurationProvider() )
                .AddXmlFile( "appsettings.xml", true )
                .AddEnvironmentVariables();
        }
        #endregion

        private static Configuration _defaultConfiguration;

        /// <summary>
        /// Gets or sets the default configuration object to use. If none is
        /// set, it will load the default configuration xml file located
        /// at {APP_DIRECTORY}/appsettings.xml
        /// </summary>
        /// <value>The default configuration value.</value>
        public static Configuration Default
        {
            // Until a value is assigned, every read builds and loads a new instance; nothing is
            // cached.
            get { return _defaultConfiguration ?? new Configuration(); }
            set { _defaultConfiguration = value; }
        }

        /// <summary>
        /// Loads the current configuration into the provided object
        /// </summary>
        /// <param name="obj">Object to load configuration into</param>
        public virtual void LoadInto( object obj, string defaultPrefix = "" )
        {
            // Read once, so every property is resolved against the same snapshot.
            var settings = Settings;

            foreach ( var propInfo in GetPropertiesWithAttribute<ConfigurationParameterAttribute>( obj.GetType() ) )
            {
                ConfigurationParameterAttribute attr = GetAttribute<ConfigurationParameterAttribute>( propInfo );
                if ( attr != null )
                {
                    // An explicit attribute name wins and the prefix is ignored. Otherwise, prefix
                    // "App:" and property Timeout look up "App:Timeout". Missing keys leave the
                    // property unchanged.
                    string val = settings[ attr.Name ?? $"{defaultPrefix}{propInfo.Name}" ];
                    if ( val != null )
                    {
                        // TimeSpan does not implement IConvertible, so Convert.ChangeType cannot
                        // produce it and it needs its own parse.
                        if ( propInfo.PropertyType == typeof(TimeSpan) )
                        {
                            propInfo.SetValue( obj, TimeSpan.Parse( val ) );
                        }
                        else
                        {
                            // Enum names match regardless of case. Malformed text throws and stops
                            // loading partway, leaving earlier properties already set.
                            propInfo.SetValue( obj, !propInfo.PropertyType.IsEnum ? Convert.ChangeType( val, propInfo.PropertyType ) : Enum.Parse( propInfo.PropertyType, val, true ) );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the properties with a specific attribute on it.
        /// </summary>
        /// <typeparam name="T">Type of attribute</typeparam>
        /// <param name="type">Type to look within</param>
        /// <returns>A list of the relevant properties that contain the provided attribute type</returns>
        public static IEnumerable<PropertyInfo> GetPropertiesWithAttribute<T>( Type type ) where T : Attribute
        {
            List<PropertyInfo> props = new List<PropertyInfo>();
            // Only public properties are checked, and attributes inherited from base declarations
            // count.
            foreach ( PropertyInfo t in type.GetProperties() )
            {
                T test = (T)Attribute.GetCustomAttributes( t, typeof(T) ).FirstOrDefault();
                if ( test != null ) props.Add( t );
            }
            return props;
        }

        /// <summary>
        /// Gets the attribute.
        /// </summary>
        /// <typeparam name="T">Attribute type to look for</typeparam>
        /// <param name="prop">Property to test</param>
        /// <returns>The attribute that exists on the property if there is one.</returns>
        public static T GetAttribute<T>( MemberInfo prop ) where T : Attribute
        {
            return (T)Attribute.GetCustomAttributes( prop, typeof(T) ).FirstOrDefault();
        }
    }


}
