/*
 * Resolves two-part "Object.Property" expressions against an extension object and returns the
 * value as trimmed text or as a parsed number or date. EvalString splits the expression, then
 * GetERPFieldValue reads the object's ERPEntities list through reflection and picks the first
 * entry whose EntityName matches. For ERP-typed entries it reads a key/value pair from the entity
 * object's GetProperties; for all others it reads a property by reflection. GetEvlaViaFieldValue
 * skips the list and reads a property named by the first part directly on the extension. Most
 * missing pieces yield an empty string.
 */
using EvlaVia.Common.Enums;
using System;
using EvlaVia.Configuration.Entities.Partials.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EvlaVia.Configuration.Entities.Partials.Extensions
{
    public static class EvalExtension
    {
        /// <summary>
        /// The extension itself is the object searched for the ERPEntities list.
        /// </summary>
        public static string EvalString(this IExtension extension, string expression)
        {
            return EvalString(expression, extension);
        }

        private static string EvalString(string expression, object dataObject)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return string.Empty;
            }

            // Splits on every dot, so "Order.Total" gives two parts, while "Order" or
            // "Order.Line.Qty" give one or three parts and return empty; nested paths are not
            // supported.
            string[] objectAndPropertyArray = expression.Split(".".ToCharArray());
            if (objectAndPropertyArray.Length != 2)
            {
                return string.Empty;
            }

            return GetERPFieldValue(objectAndPropertyArray[0], objectAndPropertyArray[1], dataObject);
        }

        public static double EvalDouble(this IExtension extension, string expression)
        {
            double result = 0;
            // TryParse leaves result at 0 on failure, so an empty or unparseable value yields 0;
            // parsing uses the current culture.
            double.TryParse(EvalString(expression, extension), out result);

            return result;
        }

        public static decimal EvalDecimal(this IExtension extension, string expression)
        {
            decimal result = new decimal();
            // An empty or unparseable value yields 0m.
            decimal.TryParse(EvalString(expression, extension), out result);

            return result;
        }

        public static long EvalLong(this IExtension extension, string expression)
        {
            long result = 0;
            long.TryParse(EvalString(expression, extension), out result);

            return result;
        }

        public static int EvalInt(this IExtension extension, string expression)
        {
            int result = 0;
            int.TryParse(EvalString(expression, extension), out result);

            return result;
        }

        public static DateTime EvalDateTime(this IExtension extension, string expression)
        {
            // TryParse sets result to DateTime.MinValue on failure, so the reassignment below is
            // what makes an empty or bad value yield the current local time.
            DateTime result = DateTime.Now;
            if (!DateTime.TryParse(EvalString(expression, extension), out result))
            {
                result = DateTime.Now;
            }

            return result;
        }

        private static string GetERPFieldValue(this string objectName, string propertyName, object dataObject)
        {
            // The property name is matched case-sensitively, and its value must be a
            // List<EvlaViaEntity> at runtime; any other type makes the cast null and the result
            // empty.
            PropertyInfo property = dataObject.GetType().GetProperties().FirstOrDefault(p => p.Name == "ERPEntities");
            if (property == null)
            {
                return string.Empty;
            }

            List<EvlaViaEntity> entities = property.GetValue(dataObject) as List<EvlaViaEntity>;
            if (entities == null)
            {
                return string.Empty;
            }

            if (entities.Count < 1)
            {
                return string.Empty;
            }

            // If several entries share the name, the first one wins; the comparison is ordinal and
            // case-sensitive.
            EvlaViaEntity entity = entities.FirstOrDefault(p => p.EntityName == objectName);
            if (entity == null)
            {
                return string.Empty;
            }

            if (entity.EntityObject == null)
            {
                return string.Empty;
            }

            if (entity.EntityType == EvlaViaEntityType.ERP)
            {
                return GetPlusFieldValue(entity.EntityObject, propertyName);
            }
            else
            {
                return GetPropertyValue(entity.EntityObject, propertyName);
            }
        }

        /// <summary>
        /// Bound at runtime: the entity object's GetProperties must return items exposing Key and
        /// Value, or a binder exception is thrown. The first key whose text equals propertyName is
        /// used, and unlike GetPropertyValue the value is neither trimmed nor quote-replaced.
        /// </summary>
        private static string GetPlusFieldValue(dynamic entityObject, string propertyName)
        {
            string result = string.Empty;

            var list = entityObject.GetProperties();
            foreach (var item in list)
            {
                if (item.Key.ToString() == propertyName)
                {
                    if (item.Value != null)
                    {
                        result = item.Value.ToString();
                    }

                    break;
                }
            }

            return result;
        }

        private static string GetPropertyValue(object objectProperty, string propertyName)
        {
            PropertyInfo property = objectProperty.GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName);
            if (property == null)
            {
                return string.Empty;
            }

            if (property.GetValue(objectProperty) == null)
            {
                return string.Empty;
            }

            // Example: a value of `  5 "in" ` is trimmed to `5 "in"` and returned as `5 'in'`; a
            // whitespace-only value returns empty.
            string propertyValue = property.GetValue(objectProperty).ToString();
            if (!string.IsNullOrWhiteSpace(propertyValue))
            {
                propertyValue = propertyValue.Trim();
            }

            if (!string.IsNullOrWhiteSpace(propertyValue))
            {
                return propertyValue.Replace("\"", "'");
            }

            return string.Empty;
        }

        public static string GetEvlaViaFieldValue(this IExtension extension, string expression)
        {
            // Unlike EvalString, there is no null or blank check here, so a null expression throws
            // on Split.
            string[] objectAndPropertyArray = expression.Split(".".ToCharArray());
            if (objectAndPropertyArray.Length != 2)
            {
                return string.Empty;
            }

            return GetEvlaViaFieldValue(objectAndPropertyArray[0], objectAndPropertyArray[1], extension);
        }

        private static string GetEvlaViaFieldValue(string objectName, string propertyName, object dataObject)
        {
            // The first part names a property on the extension itself. For example, "ShipTo.City"
            // reads that object's ShipTo value, then its City through GetPropertyValue, so the
            // result is trimmed and quote-replaced.
            PropertyInfo property = dataObject.GetType().GetProperties().FirstOrDefault(p => p.Name == objectName);
            if (property == null)
            {
                return string.Empty;
            }

            var obj = property.GetValue(dataObject);
            if (obj == null)
            {
                return string.Empty;
            }

            return GetPropertyValue(obj, propertyName);
        }
    }
}
