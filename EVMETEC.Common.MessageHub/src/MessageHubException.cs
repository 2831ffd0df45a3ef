/*
 * Marks errors from message hub code with their own serializable exception type, with the usual
 * Exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace EVMETEC.Common.MessageHub
{
    [Serializable]
    public class MessageHubException : Exception
    {
        public MessageHubException() : base() { }

        public MessageHubException(string msg) : base(msg) { }

        public MessageHubException(string msg, Exception innerException) : base(msg, innerException) { }

        /// <summary>
        /// Rebuilds the exception from serialized data by passing it to the Exception serialization
        /// constructor.
        /// </summary>
        protected MessageHubException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
