/*
 * Mutable packet with an integer id, a channel, an untyped object payload, a sender, and separate
 * receiver user and session strings.
 */
namespace EVMETEC.Common.MessageHub
{
    public class MessageHubPacket
    {
        public int Id { get; set; }
        public string Channel { get; set; }
        public object Data { get; set; }
        public string Sender { get; set; }
        public string ReceiverUser { get; set; }
        public string ReceiverSession { get; set; }
    }
}
