/*
 * Common result shape: a state string, an event list, a message list and a success flag.
 */
using EVMETEC.UI.Service.Model.Common.V1;

namespace EVMETEC.UI.Service.Model.Common.V2
{
    public interface IResult
    {
        string ResultState { get; set; }
        EventList Events { get; set; }
        MessageList Messages { get; set; }
        bool Success { get; set; }
    }
}
