/*
 * Lists the entities for end-of-day processing: a single SLC entity named after
 * SLCShipmentInformation and holding a new, empty instance of it.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;

namespace EvlaVia.Library.Objects
{
    class EODObjectGetter
    {
        internal List<EvlaViaEntity> GetAllEntities()
        {
            return new List<EvlaViaEntity>
            {
                new EvlaViaEntity(EvlaViaEntityType.SLC)
                {
                    EntityName = EntityName.SLCShipmentInformation.ToString(),
                    EntityObject = new SLCShipmentInformation()
                }
            };
        }
    }
}
