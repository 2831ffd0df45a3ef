using Dapper;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Prinetra.Library.Abstraction;
using EvlaVia.Prinetra.Library.Helpers;
using System.Dynamic;
using System.Linq.Expressions;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Prinetra.Library.Repository.Transfer
{
    internal partial class TransferOrderRepository : OrderRepository
    {
        private void PopulateCustomer(Order order, dynamic pCustomer)
        {
            if (pCustomer == null)
            {
                return;
            }

            order.CustomerNumber = pCustomer.id.ToString();
            order.ShipCustomerName = pCustomer.name;
            order.Customer = new Customer
            {
                Name = pCustomer.name
            };

            order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP)
            {
                EntityName = "Customer",
                EntityObject = DynamicEntityHelper.CreateEntityDapper(pCustomer)
            });
        }
    }
}
