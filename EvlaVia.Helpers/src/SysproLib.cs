using System;

namespace EvlaVia.Helpers
{
    public static class SysproLib
    {
        /// <summary>The name of this program run's own log file.</summary>
        public static readonly string InstanceGuid = "Log_" + Guid.NewGuid().ToString("N") + ".txt";
    }
}
