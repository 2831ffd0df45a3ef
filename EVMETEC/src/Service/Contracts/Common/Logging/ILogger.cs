/*
 * Contract for log writers: every overload takes a message and a level, and some add title and
 * category text.
 */
using EVMETEC.Service.Contracts.Common.Logging;

namespace EVMETEC.Service.Contracts.Common.Logging
{
    public interface ILogger
    {
        void Write(object message, LogLevels level);

        void Write(object message, LogLevels level, string title);

        void Write(object message, LogLevels level, string title, string category);
    }
}
