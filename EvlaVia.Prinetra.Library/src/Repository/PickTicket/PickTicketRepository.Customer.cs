using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using Newtonsoft.Json;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Helpers;
using Dapper;
using EvlaVia.Prinetra.Library.Abstraction;
using EvlaVia.Prinetra.Library.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaViaDynaChangeRules.Models;
using EvlaVia.Prinetra.Library.Entities;

namespace EvlaVia.Prinetra.Library.Repository.PickTicket
{
    internal partial class PickTicketRepository : OrderRepository
    {
        private void AddUserDefinedEntities(SqlConnection connection, Order order, string orderNo, decimal customerId, string company_Id)
        {
            if (sqlClientHelper.IsTableExists("oe_hdr_ud"))
            {
                var query = connection.Query<dynamic>("select * from oe_hdr_ud where order_no = @orderNo", new { orderNo }).FirstOrDefault();

                if (query != null)
                    order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "oe_hdr_ud", EntityObject = DynamicEntityHelper.CreateEntityDapper(query) });

            }

            if (sqlClientHelper.IsTableExists("customer_ud"))
            {
                var query = connection.Query<dynamic>("select * from customer_ud where customer_id = @customerId", new { customerId }).FirstOrDefault();

                if (query != null)
                    order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "customer_ud", EntityObject = DynamicEntityHelper.CreateEntityDapper(query) });

            }

            if (sqlClientHelper.IsTableExists("ship_to_ud"))
            {
                string sqlCommand = "select * from ship_to_ud sud inner join ship_to s on sud.ship_to_id = s.ship_to_id and sud.company_id = s.company_id " +
                                    "where s.customer_id = @customerId and s.company_Id = @company_Id";                
                
                var query = connection.Query<dynamic>(sqlCommand, new { customerId, company_Id }).FirstOrDefault();

                if (query != null)
                    order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "ship_to_ud", EntityObject = DynamicEntityHelper.CreateEntityDapper(query) });

            }
        }

        private void PopulateCustomer(Order order, dynamic pCustomer)
        {
            if (pCustomer == null) return;

            order.CustomerNumber = pCustomer.customer_id.ToString();
            order.ShipCustomerName = pCustomer.customer_name;

            order.Customer = new Customer()
            {
                Name = pCustomer.customer_name,
                MasterAccount = pCustomer.ar_account_no,
                CustomerType = pCustomer.ar_batch_type
            };

            order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "Customer", EntityObject = DynamicEntityHelper.CreateEntityDapper(pCustomer) });


        }
    }
}
