/*
 * Builds an exception for client failures, including one whose message is derived from a Result's
 * message list, picking the most severe messages present and joining their texts with newlines.
 */
using System;
using System.Linq;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Common
{
    public class ClientException : Exception
    {
        public ClientException()
        {
            /* do nothing */
        }

        public ClientException(string message) : base(message)
        {
            /* do nothing */
        }

        public ClientException(string message, Exception innerException) : base(message, innerException)
        {
            /* do nothing */
        }

        public ClientException(Result result) : this(GetErrorMessages(result.Messages))
        {
            /* do nothing */
        }

        private static string GetErrorMessages(MessageList mList)
        {
            // An empty list yields a fixed fallback text.
            if (!mList.Any())
                return "Undefined error";

            var mTypes = new[] { MessageType.Error, MessageType.Warning };
            // Array order sets priority: with one warning and two errors, only the two error texts
            // are returned.
            foreach (var mType in mTypes)
            {
                var messages = mList.Where(e => e.Type == mType).ToArray();
                if (messages.Any())
                    return string.Join("\n", messages.Select(e => e.Text));
            }

            return string.Join("\n", mList.Select(e => e.Text));
        }
    }
}
