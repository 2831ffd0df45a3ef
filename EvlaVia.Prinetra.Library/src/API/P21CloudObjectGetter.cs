/*
 * Builds the fixed list of ERP entity descriptors that this library exposes: OrderHeader,
 * PickTicket, Customer and Contact, in that order. Each entry holds a new, empty instance of its
 * model type as the EntityObject, is tagged as an ERP entity and is marked for default display.
 */
using System.Collections.Generic;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using EvlaVia.Prinetra.Library.API.Models;

namespace EvlaVia.Prinetra.Library.API
{
    public class P21CloudObjectGetter
    {
        public List<EvlaViaEntity> GetAllEntities()
        {
            List<EvlaViaEntity> lstEntity = new List<EvlaViaEntity>();
            AddERPEntity("OrderHeader", new OrderHeader(), ref lstEntity);
            AddERPEntity("PickTicket", new evmetec_view_oe_pick_ticket(), ref lstEntity);
            AddERPEntity("Customer", new CustomerEntity(), ref lstEntity);
            AddERPEntity("Contact", new evmetec_view_contact(), ref lstEntity);

            return lstEntity;
        }

        /// <summary>
        /// Sets EntityType to ERP even though the constructor already receives ERP. Every entry
        /// added here gets IsDefaultDisplay true, because no caller passes false.
        /// </summary>
        private void AddERPEntity(string entityName, object entityObject, ref List<EvlaViaEntity> lstEntity, bool isDefaultDisplay = true)
        {
            EvlaViaEntity entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            entity.EntityName = entityName;
            entity.EntityObject = entityObject;
            entity.EntityType = EvlaViaEntityType.ERP;
            entity.IsDefaultDisplay = isDefaultDisplay;
            lstEntity.Add(entity);
        }
    }
}
