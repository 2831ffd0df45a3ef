namespace EVMETEC.Service.Contracts.Common.Logging
{
    /// <summary>
    /// Represents the logging levels  the application can use
    ///  <remarks>
    ///     
    /// Lowest                                             Highest
    ///      All > Trace > Debug > Information > Warning > Error > Fatal > None
    /// </remarks>     
    /// </summary>
    public enum LogLevels : byte
    {
        /// <summary>
        /// Log nothing at all
        /// </summary>
        None = 0,
        /// <summary>
        /// Log only critical errors that might bring down the process
        /// </summary>
        Fatal = 10,
        /// <summary>
        /// Log only errors that will cause an application to stop functioning  
        /// </summary>
        Error = 20,
        /// <summary>
        /// Log warnings   
        /// </summary>
        Warning = 30,
        /// <summary>
        /// Log information providing guidance on what the application has done to this point
        /// </summary>
        Information = 40,
        /// <summary>
        /// Log messages intended for debugging 
        /// </summary>
        Debug = 50,
        /// <summary>
        /// Log diagnostic information intended for developers only
        /// </summary>
        Trace = 60,
        All = 69
    }
}
