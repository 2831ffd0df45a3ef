/*
 * Converts between enum members, their integer values and their DescriptionAttribute text, using
 * reflection. GetEnumDescription and GetValueFromDescription form a round trip: the first returns
 * a member's Description or its name, and the second maps either form back to the member name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvlaVia.Common.Enums {
    public static class EnumHelper {
        /// <summary>
        /// Maps each member's integer value, as text, to its name; for Mode this gives "0" to Demo
        /// and "1" to Live. Two names with one value make Add throw.
        /// </summary>
        public static Dictionary<string, string> LoadEnumTypes(Type type) {
            var namesByValue = new Dictionary<string, string>();

            var names = Enum.GetNames(type);

            foreach (var name in names) {
                namesByValue.Add(Convert.ToInt32(Enum.Parse(type, name)).ToString(), name);
            }
            return namesByValue;
        }

        // 列舉轉成List <T> 使用方式 var result = EnumToList <TestEnum>();
        public static List<T> EnumToList<T>() {
            var enumType = typeof(T);

            // Can't use generic type constraints on value types,
            // so have to do check like this
            if (enumType.BaseType != typeof(Enum))
                throw new ArgumentException("T must be of type System.Enum");

            var enumValArray = Enum.GetValues(enumType);

            var enumValList = new List<T>(enumValArray.Length);

            // Unboxing to int throws InvalidCastException for enums whose underlying type is not
            // int.
            foreach (int val in enumValArray) {
                enumValList.Add((T)Enum.Parse(enumType, val.ToString()));
            }
            return enumValList;
        }


        /// <summary>
        /// Parses a name or numeric text, case-sensitively; an unknown name throws, but undeclared
        /// numbers parse, so "7" gives (Mode)7.
        /// </summary>
        public static T GetEnumByValue<T>(string value) {
            return (T)Enum.Parse(typeof(T), value);
        }

        public static string GetEnumDescription(this System.Enum value) {
            // An undeclared value such as (Mode)7 has no field, so GetField returns null and this
            // line throws.
            Attribute[] attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false) as Attribute[];
            if (attributes != null && attributes.Length > 0)
                return (attributes[0] as DescriptionAttribute).Description;
            return value.ToString();
        }

        /// <summary>
        /// Returns the name of a member whose Description or own name exactly equals description,
        /// or "" when none does; "EMAIL_DELIVERY/NON_DELIVERY_ACTIVITY" gives
        /// EMAIL_DELIVERY_NON_DELIVERY_ACTIVITY.
        /// </summary>
        public static string GetValueFromDescription<T>(string description) {
            var type = typeof(T);
            if (!type.IsEnum)
                throw new InvalidOperationException();

            foreach (var field in type.GetFields()) {
                var attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;

                if (attribute != null) {
                    if (attribute.Description == description)
                        return field.GetValue(null).ToString();

                    if (field.Name == description)
                        return field.GetValue(null).ToString();

                } else {
                    if (field.Name == description)
                        return field.GetValue(null).ToString();
                }
            }
            return "";
        }
    }
}
