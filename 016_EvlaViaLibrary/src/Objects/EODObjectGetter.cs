using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;

namespace EvlaVia.Library.Objects
{
    class EODObjectGetter
    {
        internal List<EvlaViaEntity> GetAllEntities()
        {
            var entities = new List<EvlaViaEntity>
            {
                new EvlaViaEntity(EvlaViaEntityType.SLC)
                {
                    EntityName = EntityName.SLCShipmentInformation.ToString(),
                    EntityObject = new SLCShipmentInformation()
                }
            };

            return entities;
        }
    }
}
