/*
 * Loads a sales order through the Dapper repository and decides whether it may be shipped,
 * checking for credit orders only when a parent order is supplied.
 */
using EvlaVia.Acclaim.Library.Repository;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Acclaim.Library
{
    public class AcclaimOrderManager
    {
        protected internal DetailRepositoryDapper detailRepositoryDapper = new DetailRepositoryDapper();
        protected internal OrderRepositoryDapper orderRepositoryDapper = new OrderRepositoryDapper();

        /// <summary>
        /// A missing order yields a new Order with IsAllowShipment false and an error; an order
        /// already disallowed is returned without further checks.
        /// </summary>
        public Order LoadByOrderId(string orderId, Order parentOrder = null)
        {
            Order order = orderRepositoryDapper.LoadBySalesOrder(orderId);
            if (order == null)
            {
                return new Order() { IsAllowShipment = false, LoadError = "Order not found." };
            }

            if (!order.IsAllowShipment)
            {
                return order;
            }

            return ValidateOrder(order, parentOrder);
        }

        #region Private Methods
        private Order ValidateOrder(Order order, Order parentOrder)
        {
            string loadError = "";
            if (parentOrder == null)
            {
                return order;
            }
            // With a parent order, an id such as 15001 gets the credit message in LoadError, other
            // ids get an empty LoadError, and IsAllowShipment is set true either way.
            if (order.OrderId.StartsWith("15"))
            {
                loadError = "This is a Credit Order, not a Sales Order.";
            }
            
            order.LoadError = loadError;
            order.IsAllowShipment = true;
            return order;
        }
        #endregion
    }
}
