/*
 * Writes timestamped text lines into per-channel files in a Logs folder under the application base
 * directory. Every public logger builds a full path from that folder and hands it to the private
 * LogMessage overload, which writes under one process-wide write lock. Request and response
 * loggers overwrite their file on each call, while the others append. ArchiveLogFiles and
 * MoveLogFile rotate or relocate files named relative to the same folder.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace EvlaVia.Common.Helpers
{
    public static class LoggingHelper
    {
        /// <summary>
        /// One static lock shared by all channels, so writes to different files also wait on each
        /// other within the process.
        /// </summary>
        private static ReaderWriterLockSlim locker = new ReaderWriterLockSlim();
        private static string logDirPath = (AppDomain.CurrentDomain.BaseDirectory + "Logs/");

        /// <summary>
        /// Runs once before the class is first used, so later writers can assume the folder exists.
        /// </summary>
        static LoggingHelper()
        {
            if (!Directory.Exists(logDirPath))
            {
                Directory.CreateDirectory(logDirPath);
            }
        }

        /// <summary>
        /// Returns megabytes, not bytes: 20,971,520 bytes / 1,048,576 gives 20.0. A missing file
        /// reports 0.
        /// </summary>
        public static double GetLogFileSize(string logFilename)
        {
            var strLogFilePath = logDirPath + logFilename;
            if (!File.Exists(strLogFilePath))
                return 0;
            var fi = new FileInfo(strLogFilePath);
            return fi.Length / 1048576.0;
        }

        public static void ArchiveLogFiles()
        {
            RenameLogFile("Log.txt", 20);
            RenameLogFile("CarrierApiLog.txt", 20);
            RenameLogFile("Voider.txt", 20);
        }

        /// <summary>
        /// The size is in megabytes. For example, "Log.txt" at 20.0 MB or more becomes
        /// "Log.archive.txt". Smaller or missing files are left alone, since their size reads below
        /// the threshold.
        /// </summary>
        private static void RenameLogFile(string fileName, int size)
        {
            var logFile = logDirPath + fileName;
            var renamedLogFile = logDirPath + fileName.Replace(".txt", ".archive.txt");

            if (GetLogFileSize(fileName) < size)
                return;

            // Only one archive per log is kept. The old one is deleted first because File.Move
            // will not overwrite an existing file.
            if (File.Exists(renamedLogFile))
            {
                File.Delete(renamedLogFile);
            }
            File.Move(logFile, renamedLogFile);
        }

        public static void LogMessage(string message, string fileName = "", 
            [CallerMemberName] string memberName = "")
        {
            try
            {
                //we do not want to log every request here in UnitOfWork, as it a performance reduction for
                // transaction heavy requests
                if (memberName != "DoExecute")
                {
                    // A non-empty caller name selects the starred banner layout below. Only
                    // DoExecute callers get it, and everyone else gets a single line.
                    memberName = "";
                }

                fileName = string.IsNullOrWhiteSpace(fileName) ? "Log.txt" : fileName;
                // A caller-supplied fileName is treated as a name inside the Logs folder, not as a
                // full path.
                fileName = logDirPath + fileName;
                LogMessage(fileName, message, isAppend: true, callerPath: memberName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void TimeLogMessage(string message)
        {
            LogMessage(logDirPath + "TimeLog.txt", message, true);
        }

        public static void LogLoadOrderTime(string message)
        {
            LogMessage(logDirPath + "LoadOrder.txt", message, true);
        }
        
        public static void LogBanyanRequest(string message)
        {
            // Passing false opens the file with FileMode.Create, so each call replaces the file
            // and only the latest message is kept.
            LogMessage(logDirPath + "BanyanRequest.txt", message, false);
        }

        public static void LogBanyanResponse(string message)
        {
            LogMessage(logDirPath + "BanyanResponse.txt", message, false);
        }

        public static void LogFreightPOPRequest(string message)
        {
            LogMessage(logDirPath + "FreightPOPRequest.txt", message, false);
        }

        public static void LogFreightPOPResponse(string message)
        {
            LogMessage(logDirPath + "FreightPOPResponse.txt", message, false);
        }

        public static void SLCLogMessage(string message)
        {
            LogMessage(logDirPath + "EOD.txt", message, true);
        }

        public static void RateShopLogMessage(string message)
        {
            LogMessage(logDirPath + "RateShop.txt", message, true);
        }

        public static void CarrierApiLogMessage(string message)
        {
            LogMessage(logDirPath + "CarrierApiLog.txt", message, true);
        }

        private static void LogMessage(string fileName, string message, bool isAppend, string callerPath = "")
        {
            try
            {
                locker.EnterWriteLock();
                var fileMode = isAppend ? FileMode.Append : FileMode.Create;
                // FileShare.ReadWrite lets other processes read or write the file while it is open
                // here.
                using (var fileStream = new FileStream(fileName, fileMode, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (var streamWriter = new StreamWriter(fileStream))
                    {
                        fileStream.Seek(0, SeekOrigin.End);
                        // Uses a 12-hour clock with milliseconds and an AM/PM marker, in local
                        // time.
                        var dateWithMs = DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt");
                        if(!string.IsNullOrWhiteSpace(callerPath))
                        {
                            message = Environment.NewLine + "***************************" + Environment.NewLine +
                                dateWithMs + " " + message + Environment.NewLine + "***************************" + Environment.NewLine;
                        }
                        else
                        {
                            message = dateWithMs + " " + message;
                        }

                        streamWriter.WriteLine(message);
                        streamWriter.Close();
                    }
                    fileStream.Close();
                }
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// logFile is resolved inside the Logs folder, while destinationDir is used as given. A
        /// missing source file is skipped quietly.
        /// </summary>
        public static void MoveLogFile(string logFile, string destinationDir)
        {
            var preparedLogPath = logDirPath + logFile;
            if (!File.Exists(preparedLogPath))
                return;
            if (!Directory.Exists(destinationDir))
                Directory.CreateDirectory(destinationDir);
            var newPath = Path.Combine(destinationDir, logFile);
            File.Move(preparedLogPath, newPath);
        }
    }
}
