using System;
using System.Runtime.Serialization;

namespace EVMETEC.Common.Exceptions
{
    [Serializable]
    public abstract class BaseException : Exception
    {
        protected BaseException()
        {
        }

        protected BaseException(string message)
            : base(message)
        {
        }

        protected BaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected BaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    public class NotFoundException : BaseException
    {
        public NotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class UnauthorizedException : BaseException
    {
        public UnauthorizedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
