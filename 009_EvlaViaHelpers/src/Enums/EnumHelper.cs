using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace EvlaVia.Common.Enums
{
    /// <summary>
    /// Enum helpers of the parts below the carrier APIs (which have their own in EvlaVia.CarrierApi.Common.Enums).
    /// </summary>
    public static class EnumHelper
    {
        public static List<T> EnumToList<T>()
        {
            var enumType = typeof(T);
            if (!enumType.IsEnum)
                throw new ArgumentException("T must be of type System.Enum");
            return Enum.GetValues(enumType).Cast<T>().ToList();
        }

        public static T GetEnumByValue<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value);
        }

        public static string GetEnumDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
