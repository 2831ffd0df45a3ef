/*
 * Declares the contract for loading an order by sales-order id and for writing its freight cost
 * and charge, optionally with the shipment result.
 */
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Syteline.Library.Repository
{
    public abstract class OrderRepositoryDapper
    {
        internal abstract Order LoadBySalesOrder(string orderId);
        internal abstract void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null);
    }
}
