/*
 * Fills a transfer order line's quantity, price, cost and line totals from a dynamic source
 * record, pricing each unit at its cost with no discount.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Prinetra.Library.Abstraction;

namespace EvlaVia.Prinetra.Library.Repository.Transfer
{
    internal partial class TransferOrderRepository : OrderRepository
    {
        private void PerformOrderDetailCalculations(OrderDetail orderDetail, dynamic detail)
        {
            // A null cost or quantity becomes zero, which gives zero line totals.
            decimal cost = (decimal)(detail.cost != null ? detail.cost : 0m);
            decimal transferQty = (decimal)(detail.qty_to_transfer != null ? detail.qty_to_transfer : 0m);
            orderDetail.ShipQty = transferQty.ToString();
            orderDetail.ItemPrice = cost;
            orderDetail.ItemDiscPrice = cost;
            orderDetail.ItemCost = cost.ToString();
            // Example: a cost of 2.5 and a quantity of 4 give a line charge of 10 and a line cost
            // of 10.
            orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice.Value * transferQty;
            orderDetail.TotalLineCost = decimal.Parse(orderDetail.ItemCost) * transferQty;
        }
    }
}
