/*
 * Describes one timed operation: its category, target and name, start time, duration, contents,
 * result code and success.
 */
using System;

namespace EVMETEC.Common.Diagnostics
{
    public interface ITimedEvent
    {
        bool IsExternal { get; }
        string Category { get; }
        string Target { get; }
        string Name { get; }
        DateTimeOffset StartTime { get; }
        TimeSpan Duration { get; }
        string Contents { get; }
        string ResultCode { get; }
        bool IsSuccess { get; }
    }
}
