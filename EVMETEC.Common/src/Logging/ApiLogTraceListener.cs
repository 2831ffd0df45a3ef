/*
 * A trace listener that writes each message to a text file as one tab-separated line of UTC time,
 * level, session id, thread id and text. Every WriteLine and TraceEvent override funnels into
 * WriteLog, which serialises writes across all instances through one static lock. TraceEvent can
 * take the session and thread ids from its first three format arguments.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace EVMETEC.Common.Logging
{
    public class ApiLogTraceListener : TextWriterTraceListener
    {
        /// <summary>
        /// With no arguments the listener writes to a fixed log file path on the C: drive.
        /// </summary>
        public ApiLogTraceListener()
            : this(@"c:\temp\ApiLogTraceListener.log")
        {
        }

        public ApiLogTraceListener(string file)
            : base(file)
        {
        }

        public ApiLogTraceListener(string file,
            string name)
            : base(file, name)
        {
        }

        /// <summary>
        /// Defaults fill in DEBUG, UNDEFINED and thread 0 when a caller supplies nothing.
        /// </summary>
        private void WriteLog(string message, string level = "DEBUG", string sessionId = "UNDEFINED",
            int threadId = 0, int p21Level = (int)LogLevels.Debug)
        {
            message = $"{DateTime.UtcNow.ToString(_dtFormat)}\t{level}\t{sessionId}\t{threadId}\t{message}";
            // The lock is static, so writes from every instance and thread go through one at a
            // time.
            lock (FileLock)
            {
                base.WriteLine(message);
            }
        }

        public override void WriteLine([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] string message,
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")] string category)
        {
            WriteLog($"{category}: {message}");
        }

        public override void WriteLine([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] string message)
        {
            WriteLog(message);
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id,
            string format, params object[] args)
        {
            // The format is expanded only when arguments exist, so a message with braces and no
            // arguments is written as is.
            var message = format != null && args != null && args.Length > 0 ? string.Format(format, args) : format;
            int threadId, p21Level;
            // Example: args {"s1", "12", "4"} give session s1 and thread 12; if the second or
            // third value does not parse, the default session and thread are used instead.
            if (args != null && args.Length >= 3 && int.TryParse(args[1]?.ToString(), out threadId) &&
                int.TryParse(args[2]?.ToString(), out p21Level))
            {
                var sessionId = args[0]?.ToString() ?? "UNDEFINED";
                WriteLog(message, eventType.ToString().ToUpper(), sessionId, threadId, p21Level);
            }
            else
            {
                WriteLog(message, eventType.ToString().ToUpper());
            }
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id,
            string message)
        {
            WriteLog(message, eventType.ToString().ToUpper());
        }

        #region Fields

        private static readonly object FileLock = new object();

        /// <summary>
        /// Second precision with no zone suffix, although the time is UTC.
        /// </summary>
        private static string _dtFormat = "yyyy-MM-ddTHH:mm:ss";

        #endregion
    }
}
