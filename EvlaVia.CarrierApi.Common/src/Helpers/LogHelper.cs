/*
 * Appends timestamped lines to text files in a Logs folder under the application base directory.
 * The constructor creates that folder, and each public method builds a full path before handing
 * off to one private writer. That writer holds a per-instance write lock while it opens, appends
 * and closes the file. Only the general LogMessage swallows exceptions; failures in the two
 * carrier log methods reach the caller.
 */
using EvlaVia.Common.Logging;
using System;
using System.IO;
using System.Threading;

namespace EvlaVia.CarrierApi.Common.Helpers
{
    public class LogHelper : ILogger, IApiLogger
    {
        /// <summary>
        /// The lock is an instance field, so it serialises writes from one LogHelper only; separate
        /// instances do not wait on each other.
        /// </summary>
        private readonly ReaderWriterLockSlim locker = new ReaderWriterLockSlim();
        /// <summary>
        /// Built by string concatenation with a backslash separator, so every file name below is
        /// appended straight onto this path.
        /// </summary>
        string logDirPath = AppDomain.CurrentDomain.BaseDirectory + @"Logs\";
        public LogHelper()
        {
            if (!Directory.Exists(logDirPath))
            {
                Directory.CreateDirectory(logDirPath);
            }
        }
        /// <summary>
        /// An empty or whitespace name falls back to Log.txt; any other name is taken relative to
        /// the Logs folder, so "a.txt" becomes BaseDirectory\Logs\a.txt.
        /// </summary>
        public void LogMessage(string message, string fileName = "")
        {
            try
            {
                fileName = string.IsNullOrWhiteSpace(fileName) ? "Log.txt" : fileName;
                fileName = logDirPath + fileName;
                LogMessage(message, fileName, true);
            }
            catch (Exception) { }
        }
        public void CarrierApiLogMessage(string message)
        {
            var fileName = logDirPath + "CarrierApiLog.txt";
            LogMessage(message, fileName, true);
        }
        public void LogCarrierApiServices(string message)
        {
            var fileName = logDirPath + "CarrierApiServicesLog.txt";
            LogMessage(message, fileName, true);
        }
        private void LogMessage(string message, string fileName, bool isAppend)
        {

            try
            {
                locker.EnterWriteLock();
                // Every caller here passes true, so files are opened in Append mode and created if
                // absent.
                FileMode fileMode = isAppend ? FileMode.Append : FileMode.Create;
                // FileShare.ReadWrite lets other handles read or write the same file while this
                // one is open.
                using (FileStream fileStream = new FileStream(fileName, fileMode, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (StreamWriter outputFile = new StreamWriter(fileStream))
                    {
                        fileStream.Seek(0, SeekOrigin.End);
                        // Prefix uses local time as month/day/year and a 12-hour clock with
                        // milliseconds and an AM/PM marker.
                        message = DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " " + message;
                        outputFile.WriteLine(message);
                        outputFile.Close();
                    }
                    fileStream.Close();
                }
            }
            finally
            {
                // Runs even when opening or writing the file throws, so a failed write does not
                // leave the lock held.
                locker.ExitWriteLock();
            }


        }
    }
}
