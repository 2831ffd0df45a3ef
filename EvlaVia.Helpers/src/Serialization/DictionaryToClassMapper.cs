using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace EvlaVia.Helpers.Serialization
{
    /// <summary>
    /// Fills classes from the dictionaries and arrays that <see cref="JsonSerializationHelper.DeserializeExpandoObject"/> reads.
    /// </summary>
    public static class DictionaryToClassMapper
    {
        public static T Map<T>(Dictionary<string, object> dictionary)
        {
            return (T)Map(typeof(T), dictionary);
        }

        public static object Map(Type type, Dictionary<string, object> dictionary)
        {
            var target = Activator.CreateInstance(type);
            if (dictionary == null)
                return target;

            foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                object value;
                if (!property.CanWrite || property.GetIndexParameters().Length > 0 || !dictionary.TryGetValue(property.Name, out value))
                    continue;

                var underlyingType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (value is object[] array)
                    HandleObjectArray(property, target, array, underlyingType);
                else
                    property.SetValue(target, ConvertValue(value, underlyingType, property.PropertyType));
            }
            return target;
        }

        /// <summary>Adds the items of a JSON array to the list (or array) that the property holds, creating it when empty.</summary>
        public static void HandleObjectArray(PropertyInfo property, object target, object[] items, Type underlyingType)
        {
            if (items == null)
                return;

            if (underlyingType.IsArray)
            {
                var elementType = underlyingType.GetElementType();
                var array = Array.CreateInstance(elementType, items.Length);
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(ConvertValue(items[i], elementType, elementType), i);
                property.SetValue(target, array);
                return;
            }

            var itemType = underlyingType.IsGenericType ? underlyingType.GetGenericArguments()[0] : typeof(object);
            var list = property.GetValue(target) as IList;
            if (list == null)
            {
                var listType = underlyingType.IsInterface ? typeof(List<>).MakeGenericType(itemType) : underlyingType;
                list = (IList)Activator.CreateInstance(listType);
                property.SetValue(target, list);
            }
            foreach (var item in items)
                list.Add(ConvertValue(item, itemType, itemType));
        }

        private static object ConvertValue(object value, Type underlyingType, Type propertyType)
        {
            if (value == null)
                return propertyType.IsValueType && Nullable.GetUnderlyingType(propertyType) == null ? Activator.CreateInstance(propertyType) : null;

            if (value is Dictionary<string, object> dictionary)
                return underlyingType == typeof(object) ? dictionary : Map(underlyingType, dictionary);
            if (value is object[] items)
            {
                var holder = new ArrayHolder();
                var listType = underlyingType.IsArray || underlyingType.IsGenericType ? underlyingType : typeof(List<object>);
                HandleObjectArray(typeof(ArrayHolder).GetProperty(nameof(ArrayHolder.Value)), holder, items, listType);
                return holder.Value;
            }
            if (underlyingType.IsInstanceOfType(value))
                return value;
            if (underlyingType.IsEnum)
                return value is string text ? Enum.Parse(underlyingType, text) : Enum.ToObject(underlyingType, value);
            if (underlyingType == typeof(Guid))
                return Guid.Parse(value.ToString());
            if (underlyingType == typeof(DateTime))
                return value is DateTimeOffset offset ? offset.LocalDateTime : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
            if (underlyingType == typeof(string))
                return value is DateTime date ? date.ToString("o") : Convert.ToString(value, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, underlyingType, CultureInfo.InvariantCulture);
        }

        private class ArrayHolder
        {
            public object Value { get; set; }
        }
    }
}
