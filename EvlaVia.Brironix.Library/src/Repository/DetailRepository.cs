/*
 * Declares an abstract contract whose implementations load the set of order details for a given
 * sales order id and order.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Brironix.Library.Repository
{
    public abstract class DetailRepository
    {
        internal abstract HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string orderId, Order order);
    }
}
