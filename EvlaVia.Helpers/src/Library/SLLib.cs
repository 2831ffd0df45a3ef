using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Helpers.Library
{
    /// <summary>
    /// Small functions of the shipping library that the code and the users' formulas call.
    /// </summary>
    public static class SLLib
    {
        /// <summary>The value of a field of an entity object (ERP record, dictionary or class) as text; empty when it has none.</summary>
        public static string GetDynamicFieldValue(object entity, string fieldName)
        {
            object value = null;
            if (entity is Expando expando)
                value = expando[fieldName];
            else if (entity is IDictionary<string, object> dictionary)
                dictionary.TryGetValue(fieldName, out value);
            else if (entity != null)
                value = entity.GetType().GetProperty(fieldName)?.GetValue(entity);
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        public static string Trim(string text)
        {
            return text == null ? string.Empty : text.Trim();
        }

        public static string ToLower(string text)
        {
            return text == null ? string.Empty : text.ToLower();
        }

        /// <summary>The letters of a name (formula class names are made from it).</summary>
        public static string GetLettersOnly(string text)
        {
            return new string((text ?? string.Empty).Where(char.IsLetter).ToArray());
        }

        /// <summary>The program's folder, without a closing separator (formulas append their own "\..." paths).</summary>
        public static string GetBasePath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
    }
}
