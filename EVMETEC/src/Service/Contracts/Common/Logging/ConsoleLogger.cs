/*
 * ILogger that prints the message to standard output and ignores the level, title and category in
 * every overload.
 */
namespace EVMETEC.Service.Contracts.Common.Logging
{
    /// <summary>
    /// Replacement Interface For Enterprise Library 4.1 Logger
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        /// <summary>
        /// This one-argument overload is not part of ILogger and prints in the same way as the
        /// others.
        /// </summary>
        public void Write(object message)
        {
            System.Console.WriteLine(message);
        }

        public void Write(object message, LogLevels level)
        {
            System.Console.WriteLine(message);
        }

        public void Write(object message, LogLevels level, string title)
        {
            System.Console.WriteLine(message);
        }

        public void Write(object message, LogLevels level, string title, string category)
        {
            System.Console.WriteLine(message);
        }
    }
}
