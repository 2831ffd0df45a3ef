/*
 * Extends the Microsoft.Extensions.Logging logger with level- and category-based writes, a
 * deferred-message overload, grouping ids and a level check.
 */
namespace EVMETEC.Common.Logging
{
    public interface ILogger : Microsoft.Extensions.Logging.ILogger
    {
        void Write(object message, LogLevels level);
        void Write(object message, LogLevels level, string category);
        void Write(System.Func<object> msgDelegate, LogLevels level, string category);
        void SetGroupingId(string id);
        bool ShouldLog(LogLevels level, string category = null);
    }
}
