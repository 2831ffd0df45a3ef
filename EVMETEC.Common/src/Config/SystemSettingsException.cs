using System;
using System.Runtime.Serialization;

namespace EVMETEC.Common.Config
{
    /// <summary>
    /// Any exceptions thrown when retrieving system settings
    /// will inherit this Exception type
    /// </summary>
    [Serializable]
    public sealed class SystemSettingsException : Exception
    {
        /// <summary>
        /// Exception thrown when there is a problem accessing or reading
        /// system settings from the App.config XML file
        /// </summary>
        public SystemSettingsException()
        {
        }

        /// <summary>
        /// Exception thrown when there is a problem accessing or reading
        /// system settings from the App.config XML file
        /// </summary>
        /// <param name="message">the message to display</param>
        public SystemSettingsException ( string message )
		    : base( message )
        {
        }

        /// <summary>
        /// Exception thrown when there is a problem accessing or reading
        /// system settings from the App.config XML file
        /// </summary>
        /// <param name="message">the message to display</param>
        /// <param name="innerException">the inner exception</param>
        public SystemSettingsException( string message, Exception innerException )
            : base( message, innerException )
        {
        }

        /// <summary>
        /// Needed so the [Serializable] exception can be rebuilt on deserialization; private
        /// because the class is sealed.
        /// </summary>
        private SystemSettingsException( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
        }
    }
}
