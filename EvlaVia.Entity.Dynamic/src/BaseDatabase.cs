/*
 * Reflection helpers used by Database. One finds which properties of an entity differ from a
 * freshly constructed instance, and the other reads attribute properties by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EvlaVia.Entity.Dynamic
{
    public abstract class BaseDatabase
    {
        /// <summary>
        /// Builds an instance of the runtime type with its parameterless constructor and keeps the
        /// properties whose values differ from it, so a property set back to its default counts as
        /// unchanged.
        /// </summary>
        protected List<PropertyInfo> GetChangedProperties<T>(T tEntity) where T : class
        {
            // creating an instance with default values
            var baseObject = Activator.CreateInstance(tEntity.GetType());
            // getting the dictionary of the default properties 
            var initialValues = new Dictionary<string, object>();
            foreach (var item in baseObject.GetType().GetProperties())
            {
                initialValues.Add(item.Name, item.GetValue(baseObject)); // filling in the dictionary
            }

            // object.Equals uses the value's own Equals, e.g. an int left at 0 is dropped while 5
            // is kept.
            return tEntity.GetType().GetProperties().Where(p => (!object.Equals(p.GetValue(tEntity, null), initialValues[p.Name]))).ToArray().ToList();
        }

        protected object GetAttributePropertyValue(Type entityType, Type attributeType, string propertyName)
        {
            var tableAttr = entityType.GetCustomAttribute(attributeType);
            // Properties are read from the attribute's runtime type, so the concrete subclass's
            // inherited TableName and IsPrimaryKeyAutoNumber are found.
            return tableAttr.GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName).GetValue(tableAttr);
        } 
        
        protected object GetAttributePropertyValue(Attribute attribute, string propertyName)
        {
            return attribute.GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName).GetValue(attribute);
        }
    }
}
