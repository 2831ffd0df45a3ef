using System;
using System.Linq;
using System.Reflection;

namespace EvlaVia.Configuration.Entities.Partial
{
    /// <summary>
    /// This attribute is for properties that we don't want included when we create
    /// an almost identical new copy of a entity object
    /// </summary>
    public class SkipPropertyAttribute : Attribute
    {
    }


    /// <summary>
    /// Extension methods for Types
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Determines which PropertyInfos to copy (to not include properties marked with the SkipPropertyAttribute)
        /// </summary>
        /// <param name="type"> The type. </param>
        /// <returns> A list of PropertyInfo objects. </returns>
        public static PropertyInfo[] GetFilteredProperties(this Type type)
        {
            return type.GetProperties().Where(pi => !Attribute.IsDefined(pi, typeof(SkipPropertyAttribute))).ToArray();
        }
    }
}
