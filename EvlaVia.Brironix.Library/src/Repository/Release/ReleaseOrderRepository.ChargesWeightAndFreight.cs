/*
 * Computes per-line charges and the total shipped weight for an order's details during release.
 */
using System;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Brironix.Library.Repository.Release
{
    public partial class ReleaseOrderRepository: OrderRepository
    {

        private void SetLineCharge(Order order)
        {
            foreach (var detail in order.OrderDetails)
            {
                // Lines with no discounted price or a ShipQty that does not parse keep their
                // existing TotalLineCharge; for example, a price of 2.50 and ShipQty "4" give
                // 10.00.
                if(detail.ItemDiscPrice.HasValue && decimal.TryParse(detail.ShipQty, out var decShipQty))
                detail.TotalLineCharge = detail.ItemDiscPrice.Value * decShipQty;
            }
        }

        private decimal CalcOrderWeight(Order order)
        {
            var ret = 0M;
            foreach(var orderDetail in order.OrderDetails)
            {
                // Unlike SetLineCharge, a non-numeric ShipQty throws here rather than being
                // skipped.
                ret += Convert.ToDecimal(orderDetail.ShipQty) * Convert.ToDecimal(orderDetail.ItemWeight);
            }
            return ret;
        }

        internal override void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge)
        {
        }
    }
}
