/*
 * Stores ERP entity records linked to a ship request, either built from dynamic entity objects
 * serialized to JSON or supplied directly as ERPEntity rows. Each method uses its own context and
 * saves once after all rows are added.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvlaVia.Configuration.Repository
{
    public class ERPEntityRepository
    {
        /// <summary>
        /// Skips items with a null EntityObject and items with no members, counting dictionary keys
        /// when the object is an IDictionary&lt;string, object&gt; and public properties otherwise,
        /// e.g. an empty expando is skipped while one with two keys is stored; everything is saved
        /// asynchronously in a single call.
        /// </summary>
        public async Task SaveERPEntities(List<EvlaViaEntity> lstEntities, long shipRequestId)
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var item in lstEntities)
                {
                    if (item.EntityObject != null)
                    {
                        ERPEntity entity = new ERPEntity();
                        entity.ShipRequest_Id = shipRequestId;
                        entity.EntityName = item.EntityName;
                        var members = ((object)item.EntityObject) as IDictionary<string, object>;
                        int count = members != null ? members.Count : ((object)item.EntityObject).GetType().GetProperties().Count();
                        if (count >= 1)
                        {
                            entity.EntitySerialized = JsonSerializationHelper.SerializeExpandoObject(item.EntityObject);
                            entities.ERPEntities.Add(entity);
                        }
                    }
                }
                await entities.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Sets the given ship request ID on every supplied row, overwriting any existing value,
        /// then adds and saves all rows in one call.
        /// </summary>
        public void SaveERPEntities(List<ERPEntity> lstERPEntities, int shipRequestId)
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (ERPEntity erpEntity in lstERPEntities)
                {
                    erpEntity.ShipRequest_Id = shipRequestId;
                }
                entities.ERPEntities.AddRange(lstERPEntities);
                entities.SaveChanges();
            }
        }
    }
}
