using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack.Responses;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Managers
{
    /// <summary>
    /// The EvlaVia Pack station's order manager: loads an order from the licensed ERP (OrderGetter, which checks a
    /// consolidated order against its parent) and gives it in the Pack client's form. A refused order is not loaded;
    /// its LoadError goes back to the station.
    /// </summary>
    public class OrderManager : OrderGetter
    {
        public bool IsOrderLoaded { get; set; }

        public Order GetOrderByOrderId(string orderId, Order parentOrder = null)
        {
            Order order = GetOrder(orderId, false, parentOrder);
            IsOrderLoaded = order.IsAllowShipment;
            return order;
        }

        public SLOrder GetSLOrder(Order order)
        {
            return new SLOrder { OrderNumber = order.OrderId };
        }
    }
}
