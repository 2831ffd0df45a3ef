/*
 * An exception marked Obsolete at error level with no behaviour of its own; its private
 * serialization constructor ignores the serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace EVMETEC.Common.Exceptions
{
    [Serializable]
    [Obsolete("Unused, functional duplicate of UnauthorizedException", true)]
    public sealed class TableAccessException : Exception
    {
        public TableAccessException()
        {
        }

        private TableAccessException(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
