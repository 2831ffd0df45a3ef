/*
 * A trace log settings implementation whose Refresh leaves the trace source unchanged.
 */
using System.Diagnostics;

namespace EVMETEC.Common.Logging
{
    public class DefaultTraceLogSettings : ITraceLogSettings
    {
        public void Refresh(TraceSource ts)
        {
        }
    }
}
