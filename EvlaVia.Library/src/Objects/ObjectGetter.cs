/*
 * Collects entities from three getters, lists each entity's properties by reflection, and keeps
 * the result in the process-wide MemoryCache so the scan runs only when no cached list exists.
 * GetAllProperties loads or builds that list through GetAllEntities, copies each entity with its
 * properties sorted by name, optionally narrows them by type, and hides detail entities except one
 * named by the caller. ClearCache drops the entry so the next call rebuilds it.
 */
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using EvlaVia.Common.Enums;

namespace EvlaVia.Library.Objects
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class ObjectGetter
    {
        private const string cacheKeyName = "EvlaViaEntities";
        private readonly ERPObjectGetter erpObjectGetter = new ERPObjectGetter();
        private readonly EvlaViaObjectGetter evlaViaObjectGetter = new EvlaViaObjectGetter();
        private readonly EODObjectGetter eodObjectGetter = new EODObjectGetter();
        /// <summary>
        /// Entity names that are left out of results unless the caller asks for one of them by
        /// name.
        /// </summary>
        private readonly List<string> lstDetailEntity = new List<string> { DetailObjectType.ServiceMappingDetail.ToString(), DetailObjectType.ShipToBatchDetail.ToString(), DetailObjectType.UOMMappingDetail.ToString() };

        /// <summary>
        /// Get all the properties of a given type from all entities.
        /// </summary>
        /// <param name="propertyType"></param>
        /// <param name="detailEntityName"></param>
        /// <returns></returns>
        public List<EvlaViaEntity> GetAllProperties(Type propertyType = null, string detailEntityName = null)
        {
            // The entry is stored through the indexer with no expiry set here, so it lives until
            // ClearCache removes it or the cache evicts it.
            ObjectCache cache = MemoryCache.Default;
            List<EvlaViaEntity> entities = new List<EvlaViaEntity>();

            if (cache[cacheKeyName] != null)
            {
                // Retrieve the data from the cache
                entities = cache[cacheKeyName] as List<EvlaViaEntity>;
            }
            else
            {
                // Get all the entities
                entities = GetAllEntities();

                // Store the data in the cache
                cache[cacheKeyName] = entities;
            }

            // Each entity is copied and OrderBy(...).ToList() builds a new property list, so the
            // filtering below replaces only the copy's list and never changes the cached one; the
            // initializer runs after the constructor, so EntityType comes from the source entity,
            // not ERP.
            var entities_not_sorted = entities.Select(evlaViaEntity => new EvlaViaEntity(EvlaViaEntityType.ERP)
                    { EntityName = evlaViaEntity.EntityName, EntityObject = evlaViaEntity.EntityObject, 
                        EntityProperties = evlaViaEntity.EntityProperties.OrderBy(p => p.PropertyName).ToList(), EntityType = evlaViaEntity.EntityType, 
                        IsDefaultDisplay = evlaViaEntity.IsDefaultDisplay })
                .ToList(); 
            // For decimal or double, Int32 properties are also kept, and the substring match on
            // FullName lets Nullable<Decimal> through as well; any other type must match exactly,
            // so asking for int drops int? properties.
            List<EvlaViaEntity> entities_sorted= entities_not_sorted;

            // Get all the properties of a specific type
            if (propertyType != null)
                foreach (var entity in entities_sorted)
                    if (propertyType == typeof(decimal) || propertyType == typeof(double))
                        entity.EntityProperties = entity.EntityProperties.Where(p => p.PropertyType.FullName.Contains("System.Decimal") || p.PropertyType.FullName.Contains("System.Double") || p.PropertyType.FullName.Contains("System.Int32")).ToList();
                    else
                        entity.EntityProperties = entity.EntityProperties.Where(p => p.PropertyType == propertyType).ToList();

            List<EvlaViaEntity> retObj;
            // With detailEntityName "ShipToBatchDetail", that entity is kept and the other two
            // detail entities are dropped; null or whitespace drops all three.
            if (string.IsNullOrWhiteSpace(detailEntityName))
                retObj = entities_sorted.Where(p => !lstDetailEntity.Contains(p.EntityName)).ToList();
            else
                retObj = entities_sorted.Where(p => !lstDetailEntity.Contains(p.EntityName) || p.EntityName == detailEntityName).ToList();

            return retObj;
        }

        /// <summary>
        /// Uses reflection to get all properties from all entities in the system.
        /// </summary>
        /// <returns></returns>
        private List<EvlaViaEntity> GetAllEntities()
        {
            List<EvlaViaEntity> entities = new List<EvlaViaEntity>();

            // The order of these calls sets the order of entities in every result: ERP, then
            // EvlaVia, then EOD.
            entities.AddRange(erpObjectGetter.GetAllEntities());
            entities.AddRange(evlaViaObjectGetter.GetAllEntities());
            entities.AddRange(eodObjectGetter.GetAllEntities());

            foreach (EvlaViaEntity evlaViaEntity in entities)
            {
                // Dynamic entities expose key/value pairs, so each property's type is the runtime
                // type of its current value, not a declared type.
                if (evlaViaEntity.EntityType == EvlaViaEntityType.Dynamic)
                    foreach (dynamic result in evlaViaEntity.EntityObject.GetProperties())
                        evlaViaEntity.EntityProperties.Add(new EntityProperty { EntityName = evlaViaEntity.EntityName, PropertyName = result.Key,
                            PropertyType = ((object)result.Value).GetType() });
                else
                    foreach (PropertyInfo property in evlaViaEntity.EntityObject.GetType().GetProperties())
                    {
                        // Collection properties and properties whose type name contains "EvlaVia."
                        // are skipped; because generic FullNames include their type arguments, a
                        // nullable EvlaVia enum is skipped too.
                        if (property.PropertyType.FullName.Contains("System.Collections") || property.PropertyType.FullName.Contains("EvlaVia."))
                            continue;

                        EntityProperty entityProperty = new EntityProperty
                        {
                            EntityName = evlaViaEntity.EntityName,
                            PropertyName = property.Name,
                            PropertyType = property.PropertyType
                        };

                        evlaViaEntity.EntityProperties.Add(entityProperty);
                    }
            }

            return entities;
        }

        /// <summary>
        /// After this call, the next GetAllProperties call runs the full reflection scan again.
        /// </summary>
        public void ClearCache()
        {
            ObjectCache cache = MemoryCache.Default;

            if (cache[cacheKeyName] != null)
            {
                cache.Remove(cacheKeyName);
            }
        }
    }
}
