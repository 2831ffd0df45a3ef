/*
 * An exception for file handler failures that records the raising handler's full type name; each
 * handler-taking constructor chains down to the three-argument one.
 */
using System;

namespace EVMETEC.Common.FileHandler
{
    public class FileHandlerException : Exception
    {
        /// <summary>
        /// Stays null after the three constructors without a handler; the internal setter lets code
        /// in this assembly set it later.
        /// </summary>
        public string FileHandlerType { get; internal set; }

        #region Constructors
        public FileHandlerException() : base() { }
        public FileHandlerException(string message) : base(message) { }
        public FileHandlerException(string message, Exception innerException) : base(message, innerException) { }
        public FileHandlerException(IFileHandler fileHandler) : this(null, fileHandler) { }
        public FileHandlerException(string message, IFileHandler fileHandler) : this(message, null, fileHandler) { }
        public FileHandlerException(string message, Exception innerException, IFileHandler fileHandler) : base(message, innerException)
        {
            // A null handler leaves the name null rather than throwing.
            this.FileHandlerType = fileHandler?.GetType().FullName;
        }
        #endregion
    }
}
