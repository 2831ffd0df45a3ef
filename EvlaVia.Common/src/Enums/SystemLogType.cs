/*
 * Log types numbered from 1, Error through Warning, so the default value 0 matches none.
 */
namespace EvlaVia.Common.Enums
{
    public enum SystemLogType
    {
        Error = 1,
        Info,
        Warning
    }
}
