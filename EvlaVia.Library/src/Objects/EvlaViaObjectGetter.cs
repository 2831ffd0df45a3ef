using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;

namespace EvlaVia.Library.Objects
{
    /// <summary>
    /// EvlaVia's own objects that settings and formulas read as "EvlaVia.ShipRequest.X.Field" and "EvlaVia.ShipResult.X.Field".
    /// </summary>
    class EvlaViaObjectGetter
    {
        internal List<EvlaViaEntity> GetAllEntities()
        {
            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            var shipResult = new ShipResult();

            return new List<EvlaViaEntity>
            {
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = "ShipRequest.ShipFrom", EntityObject = shipRequest.ShipFrom },
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = "ShipRequest.ShipTo", EntityObject = shipRequest.ShipTo },
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = "ShipRequest.ShipmentInformation", EntityObject = shipRequest.ShipmentInformation },
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = "ShipRequest.InternationalDocumentation", EntityObject = shipRequest.InternationalDocumentation },
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = "ShipRequest.InternationalCompliance", EntityObject = shipRequest.InternationalCompliance },
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = "ShipRequest.Importer", EntityObject = shipRequest.Importer },
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = "ShipRequest.OrderDetail", EntityObject = new OrderDetail() },
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = "ShipResult.ShipmentInformation", EntityObject = shipResult.ShipmentInformation },
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = "ShipResult.ShipTo", EntityObject = shipResult.ShipTo },
                new EvlaViaEntity(EvlaViaEntityType.EvlaVia) { EntityName = EntityName.EvlaViaCentralDocument.ToString(), EntityObject = new EvlaViaCentralDocument() }
            };
        }
    }
}
