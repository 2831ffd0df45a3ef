/*
 * Turns a failed HTTP response into an exception whose Message, StackTrace and ServerErrorType
 * come from the server's serialized error summary. When no summary is held, it falls back to an
 * empty message and the local stack trace.
 */
using EVMETEC.Clients.Common;
using System;
using System.Net.Http;
using System.Runtime.Serialization;

namespace EVMETEC.Clients.Common
{
    public class UiServerException : Exception
    {
        private readonly ServerExceptionSummary _inner;

        public override string Message => _inner == null ? string.Empty : _inner.ErrorMessage;
        public override string StackTrace => _inner == null ? base.StackTrace : _inner.StackTrace;
        public string ServerErrorType => _inner == null ? string.Empty : _inner.ErrorType;

        public UiServerException(HttpResponseMessage msg)
        {
            _inner = msg.DeserializeResponseBody<ServerExceptionSummary>();
        }

        /// <summary>
        /// Holds no summary, so Message and ServerErrorType are empty.
        /// </summary>
        public UiServerException() : base()
        {
        }
    }

    [DataContract]
    class ServerExceptionSummary
    {
        [DataMember]
        public string ErrorMessage;
        [DataMember]
        public string ErrorType;
        [DataMember]
        public string StackTrace;
        [DataMember]
        public ServerExceptionSummary InnerException;
    }

}
