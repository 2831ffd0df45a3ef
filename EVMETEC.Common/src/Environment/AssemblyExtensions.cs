/*
 * Finds the types in an assembly that carry a given attribute, inherited ones included; GetTypes
 * runs when the method is called, the filtering when the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EVMETEC.Common.Environment
{
    public static class AssemblyExtensions
    {
        public static IEnumerable<Type> GetTypesDecoratedWith(this Assembly assembly, Type attributeType)
        {
            return assembly.GetTypes().Where(t => t.GetCustomAttributes(attributeType, true).Any());
        }
    }
}
