/*
 * Base for order stores; only classes in this assembly can override its internal members.
 */
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Brironix.Library.Repository;

public abstract class OrderRepository
{
  internal abstract Order LoadBySalesOrder(string orderId);
  internal abstract void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge);
}
