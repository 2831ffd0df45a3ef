using EvlaVia.Common.Helpers;
using System;
using System.Data.Entity.Validation;
using System.IO;
using System.Runtime.CompilerServices;

namespace EvlaVia.Helpers
{
    /// <summary>
    /// The application's log, written through <see cref="LoggingHelper"/> into the Logs folder beside the program.
    /// </summary>
    public static class LogHelper
    {
        private static readonly object fileLock = new object();

        public static void LogMessage(string message, string fileName = "", [CallerMemberName] string source = "")
        {
            LoggingHelper.LogMessage(message, fileName, source);
        }

        public static void CarrierApiLogMessage(string message)
        {
            LoggingHelper.CarrierApiLogMessage(message);
        }

        public static void SLCLogMessage(string message)
        {
            LoggingHelper.SLCLogMessage(message);
        }

        public static void TimeLogMessage(string message)
        {
            LoggingHelper.TimeLogMessage(message);
        }

        public static void LogLoadOrderTime(string message)
        {
            LoggingHelper.LogLoadOrderTime(message);
        }

        public static void LogBanyanResponse(string message)
        {
            LoggingHelper.LogBanyanResponse(message);
        }

        /// <summary>
        /// Appends the message to the given file (a full path, e.g. the error file an ERP reads back), or to the log when none is given.
        /// </summary>
        public static void LogError(string message, string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                LoggingHelper.LogMessage(message);
                return;
            }
            WriteFile(filePath, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " " + message + Environment.NewLine, true);
        }

        public static void LogEntityValidationException(DbEntityValidationException ex)
        {
            LoggingHelper.LogMessage(GetValidationErrors(ex));
        }

        public static void LogEntityValidationException_EOD(DbEntityValidationException ex)
        {
            LoggingHelper.SLCLogMessage(GetValidationErrors(ex));
        }

        public static void LogRedwoodRequest(string fileName, string xml)
        {
            WriteFile(Path.Combine(LogDirectory, fileName), xml, false);
        }

        public static void LogRedwoodResponse(string message)
        {
            WriteFile(Path.Combine(LogDirectory, "RedwoodResponse.txt"), message, false);
        }

        private static string LogDirectory => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");

        private static string GetValidationErrors(DbEntityValidationException ex)
        {
            var message = ex.Message;
            foreach (var entityErrors in ex.EntityValidationErrors)
            {
                foreach (var error in entityErrors.ValidationErrors)
                {
                    message += Environment.NewLine + string.Format("Entity: {0}, Property: {1}, Error: {2}",
                        entityErrors.Entry.Entity.GetType().Name, error.PropertyName, error.ErrorMessage);
                }
            }
            return message;
        }

        private static void WriteFile(string path, string text, bool isAppend)
        {
            lock (fileLock)
            {
                var directory = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                if (isAppend)
                    File.AppendAllText(path, text);
                else
                    File.WriteAllText(path, text);
            }
        }
    }
}
