/*
 * Abstract contract for loading the detail lines of a sales order id into a set.
 */
using System.Collections.Generic;
using EvlaVia.Configuration.Entities;
namespace EvlaVia.Prinetra.Library.Repository
{
    public abstract class DetailRepositoryDapper
    {
        internal abstract HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string orderId, Order order);
    }
}
