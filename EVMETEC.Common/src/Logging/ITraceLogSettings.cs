/*
 * Declares a way to reapply logging settings to a given TraceSource.
 */
using System.Diagnostics;

namespace EVMETEC.Common.Logging;

public interface ITraceLogSettings
{
    void Refresh(TraceSource ts);
}
