/*
 * Retired type helpers in a class marked Obsolete at error level. Atoms is an empty array, and
 * every method except IsDecoratedWith throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EVMETEC.Common.ExtendedProperties;
using EVMETEC.Common.Reflection;

namespace EVMETEC.Common.Extensions
{
    [Obsolete("Use EVMETEC.Soa.Clients.Reflection.TypeExtensions", true)]
    public static class TypeExtensions
    {
        public static string[] Atoms { get; } = Array.Empty<string>();

        public static IEnumerable<Type> GetRelatedTypes(this Type type)
        {
            throw new NotSupportedException();
        }

        public static TypeModel CreateModel(this Type type, TypeModelList list)
        {
            throw new NotSupportedException();
        }

        public static IEnumerable<PropertyInfo> GetPropertiesDecoratedWith(this Type type, Type attributeType)
        {
            throw new NotSupportedException();
        }
        public static bool IsDecoratedWith(this Type type, Type attributeType)
        {
            // Inherit is true, so an attribute declared on a base class also counts. Any matching
            // attribute instance makes the result true.
            return type.GetCustomAttributes(attributeType, true).Any();
        }

        public static IEnumerable<Type> GetImplementingTypes(this Assembly assembly, Type interfaceType)
        {
            throw new NotSupportedException();
        }
    }

}
