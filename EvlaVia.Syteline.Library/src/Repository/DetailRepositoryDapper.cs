/*
 * Declares the contract for loading an order's detail lines by sales-order id, with the already
 * loaded Order passed in; implementations supply the query.
 */
using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Syteline.Library.Helpers;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace EvlaVia.Syteline.Library.Repository
{
    public abstract class DetailRepositoryDapper
    {
        internal abstract HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string orderId, Order order);
    }
}
