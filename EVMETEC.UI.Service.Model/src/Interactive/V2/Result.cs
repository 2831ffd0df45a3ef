using System;
using System.Collections.Generic;
using EVMETEC.UI.Service.Model.Common.V1;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    public class Result
    {
        public ResultStatus Status { get; set; }
        public MessageList Messages { get; set; } = new MessageList();
        public List<Event> Events { get; set; } = new List<Event>();
    }

    public class OpenWindowResult : Result
    {
        public Guid WindowId { get; set; }
    }

    public class OpenTabResult : Result
    {
    }

    public class Event
    {
        public string Name { get; set; }
        public List<DataValue> Data { get; set; } = new List<DataValue>();
    }

    public class Message
    {
        public MessageType Type { get; set; }
        public string Text { get; set; }

        public override string ToString()
        {
            return $"Message: {Text} ({Type})";
        }
    }

    public class MessageList : List<Message>
    {
    }
}
