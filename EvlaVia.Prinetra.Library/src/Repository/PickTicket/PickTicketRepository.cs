using Dapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Prinetra.Library.Abstraction;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Prinetra.Library.Repository.PickTicket
{
    internal partial class PickTicketRepository : OrderRepository
    {
        #region general load methods
        internal override EvlaVia.Configuration.Entities.Order LoadByPickTicket(decimal number)
        {
            return GetByPickTicketNo(number);
        }
        #endregion

        #region product po

        internal EvlaVia.Configuration.Entities.Order GetByPickTicketNo(decimal pickTicketNo)
        {
            var evlaViaOrder = new EvlaVia.Configuration.Entities.Order();
            evlaViaOrder.ERPEntities = new List<EvlaViaEntity>();

            using (var connection = new SqlConnection(EvlaVia.Configuration.Config.ERP.Prinetra.GetADONetConnectionString()))
            {
                
                dynamic pickTicket = Dapper.SqlMapper.Query<dynamic>(connection, "select * from oe_pick_ticket where pick_ticket_no = @pickTicketNo", new { pickTicketNo }).FirstOrDefault();

                if (pickTicket == null)
                    return null;                

                if (pickTicket.delete_flag != "N")
                {
                    evlaViaOrder.IsAllowShipment = false;
                    evlaViaOrder.LoadError = "Order is cancelled/deleted.";
                    return evlaViaOrder;
                }

                string order_no = pickTicket.order_no;

                dynamic oeHeader = Dapper.SqlMapper.Query<dynamic>(connection, "select * from oe_hdr where order_no = @order_no", new { order_no }).FirstOrDefault();
                decimal customer_id = oeHeader.customer_id;

                dynamic dbCustomer = Dapper.SqlMapper.Query<dynamic>(connection, "select * from customer where customer_id = @customer_id", new { customer_id }).FirstOrDefault();

                #region LOAD SETTINGS

                PopulateCustomer(evlaViaOrder, dbCustomer);

                PopulateOrderDetails(connection, evlaViaOrder, pickTicket);

                PopulateOrder(connection, evlaViaOrder, pickTicket, oeHeader);

                

                AddUserDefinedEntities(connection, evlaViaOrder, order_no, customer_id, dbCustomer.company_id);

                
                //LOAD SOLD TO
                PopulateSoldAddress(connection, evlaViaOrder, oeHeader);

                PopulateFreightCode(connection, evlaViaOrder);

                #endregion LOAD SETTINGS
            }
                      

            return evlaViaOrder;
        }

        private void PopulateFreightCode(SqlConnection connection, EvlaVia.Configuration.Entities.Order order)
        {
            var freightCodes = Dapper.SqlMapper.Query<dynamic>(connection, string.Format("select * from freight_code")).ToList();

            foreach (var item in freightCodes)
            {
                EvlaViaEntity po = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "FreightCode",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(item)
                };
                order.ERPEntities.Add(po);
            }
        }
        #endregion

    }

}
