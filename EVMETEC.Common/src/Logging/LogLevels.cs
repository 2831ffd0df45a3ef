/*
 * Byte-sized log levels, stepping by ten from None up to All (69).
 */
namespace EVMETEC.Common.Logging;

public enum LogLevels : byte
{
    None = 0,
    Fatal = 10,
    Error = 20,
    Warning = 30,
    Information = 40,
    Debug = 50,
    Trace = 60,
    All = 69
}
