/*
 * Pairs a name with string data as a plain mutable holder.
 */
namespace EVMETEC.Common.MessageHub
{
    public class MessageContent
    {
        public string Name { get; set; }
        public string Data { get; set; }
    }
}
