/*
 * Takes a snapshot of the current app domain's name and, when app-domain resource monitoring is
 * enabled, its memory and processor usage. A snapshot can only be obtained through
 * GetAppDomainInfo, which runs the private constructor. The class also resolves a type name by
 * trying three lookups, from the strictest to the loosest, across the loaded assemblies. It
 * returns null when none of them matches.
 */
using System;
using System.Linq;
using System.Reflection;

namespace EVMETEC.Common.Environment
{
    [Serializable]
    public class AppDomainInfo
    {
        public string FriendlyName { get; private set; }

        public long CurrentProcessMemory { get; private set; }

        public long CurrentMemory { get; private set; }

        public long TotalAllocatedMemory { get; private set; }

        public TimeSpan TotalProcessorTime { get; private set; }

        private AppDomainInfo()
        {
            FriendlyName = AppDomain.CurrentDomain.FriendlyName;

            // The monitoring properties throw while monitoring is off, so in that case the numeric
            // properties are left at zero.
            if (!AppDomain.MonitoringIsEnabled)
                return;

            CurrentProcessMemory = AppDomain.MonitoringSurvivedProcessMemorySize;
            CurrentMemory = AppDomain.CurrentDomain.MonitoringSurvivedMemorySize;
            TotalAllocatedMemory = AppDomain.CurrentDomain.MonitoringTotalAllocatedMemorySize;
            TotalProcessorTime = AppDomain.CurrentDomain.MonitoringTotalProcessorTime;
        }

        public static AppDomainInfo GetAppDomainInfo()
        {
            return new AppDomainInfo();
        }

        public static Type GetType(string typeName)
        {
            // The runtime lookup needs an assembly-qualified name, unless the type lives in the
            // calling assembly or the core library.
            var type = System.Type.GetType(typeName);
            if (type != null)
                return type;

            // Next, the full name is tried against each loaded assembly in turn.
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = a.GetType(typeName);
                if (type != null)
                    return type;
            }

            // The last resort compares the simple name only, so "Order" returns the first type
            // named Order found in any namespace.
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // When some types fail to load, the exception still carries the ones that
                    // loaded, with nulls in place of the failures; this is why the null check
                    // below is needed.
                    types = ex.Types;
                }
                type = types.FirstOrDefault(t => t != null && t.Name == typeName);
                if (type != null)
                    return type;
            }

            return null;
        }
    }
}
