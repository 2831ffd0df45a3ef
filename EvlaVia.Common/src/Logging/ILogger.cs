/*
 * Declares one logging method that takes a message and an optional file name.
 */
namespace EvlaVia.Common.Logging
{
    public interface ILogger
    {
        void LogMessage(string message, string fileName = "");
    }
}
