/*
 * A retired class marked Obsolete at error level. Atoms is an empty array, and GetRelatedTypes
 * throws NotSupportedException on every call.
 */
using System;
using System.Collections.Generic;
using EVMETEC.Common.ExtendedProperties;
using EVMETEC.Common.Reflection;

namespace EVMETEC.Common.Environment
{
    [Obsolete("Please use EVMETEC.Soa.Client.Reflection.TypeExtensions", true)]
    public static class TypeExtensions
    {
        [Obsolete("Use EVMETEC.Soa.Client.Reflection.TypeExtensions", true)]
        public static string[] Atoms { get; } = Array.Empty<string>();

        public static IEnumerable<Type> GetRelatedTypes(this Type type)
        {
            throw new NotSupportedException();
        }
    }
}
