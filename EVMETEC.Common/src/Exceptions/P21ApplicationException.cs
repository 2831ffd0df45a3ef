/*
 * An application exception that keeps its own message and, when it wraps another exception, that
 * exception's message and stack trace. The wrapping constructor first unwraps
 * reflection-invocation wrappers to reach the real failure. It copies that failure's text without
 * setting InnerException. StackTrace and ToString then join the captured trace to this exception's
 * own. Both private fields are serialized under fixed keys, which the serialization constructor
 * and GetObjectData must keep in step.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace EVMETEC.Common.Exceptions
{
    [Serializable]
    public class P21ApplicationException : BaseException
    {
        private readonly string _message;
        private readonly string _innerStackTrace;

        public override string Message => _message;

        /// <summary>
        /// The captured trace comes first; in the other constructors it is null, which concatenates
        /// as empty, so only the base trace remains.
        /// </summary>
        public override string StackTrace => _innerStackTrace + base.StackTrace;

        public P21ApplicationException(string message)
            : base(message)
        {
            _message = message;
        }

        /// <summary>
        /// innerException must not be null, because its resolved form is dereferenced for
        /// StackTrace below.
        /// </summary>
        public P21ApplicationException(Exception innerException)
        {
            var sourceException = ResolveTargetInvocationException(innerException);

            // A further step inward for the case where the resolver handed back the outer
            // TargetInvocationException itself.
            if (sourceException is TargetInvocationException && sourceException.InnerException != null)
            {
                sourceException = sourceException.InnerException;
            }
            _innerStackTrace = sourceException.StackTrace;
            _message = sourceException.Message;
        }

        public P21ApplicationException(string message, Exception innerException)
            : base(message, innerException)
        {
            _message = message;
        }

        /// <summary>
        /// The key names must match those written in GetObjectData, or deserialization fails to
        /// find the values.
        /// </summary>
        protected P21ApplicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _message = (string)info.GetValue("_mainMessage", typeof(string));
            _innerStackTrace = (string)info.GetValue("_innerStackTrace", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_mainMessage", _message, typeof(string));
            info.AddValue("_innerStackTrace", _innerStackTrace, typeof(string));
        }

        public override string ToString()
        {
            // This uses base.StackTrace rather than the overridden one, so the captured trace is
            // appended once at the end instead of appearing twice.
            var result = Message + "\n" + base.StackTrace;
            if (InnerException != null)
            {
                result += "\n" + InnerException.ToString();
            }
            if (_innerStackTrace != null)
            {
                result += "\n" + _innerStackTrace;
            }

            return result;
        }

        /// <summary>
        /// Walks nested TargetInvocationExceptions down to the first other exception. For example,
        /// TIE(TIE(IOException)) yields the IOException. When the chain ends in null, the original
        /// argument is returned; non-TIE input and null are returned unchanged.
        /// </summary>
        private static Exception ResolveTargetInvocationException(Exception? tie)
        {
            if (tie is not TargetInvocationException) return tie;

            Exception? innerEx = tie.InnerException;

            while (innerEx is TargetInvocationException)            
                innerEx = innerEx.InnerException;
            
            return innerEx ?? tie;
        }
    }
}
