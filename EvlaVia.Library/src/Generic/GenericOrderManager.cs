/*
 * Loads an order for the generic ERP by running a configured formula against a one-order ship
 * request. The order is seeded with orderId and marked shippable before the formula runs. A
 * missing formula or a thrown exception never propagates: both return the seeded order with
 * shipment blocked and LoadError set, so callers must check IsAllowShipment and LoadError rather
 * than catch.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using System;

namespace EvlaVia.Library.Generic
{
    public class GenericOrderManager
    {
        public Order LoadByOrderId(string orderId, Order parentOrder = null)
        {
            var order = new Order
            {
                OrderId = orderId,
                SalesOrder = orderId,
                IsAllowShipment = true,
            };

            var orderLoaderFormula = EvlaVia.Configuration.Config.ERP.Generic.OrderLoaderFormula;
            if (string.IsNullOrWhiteSpace(orderLoaderFormula))
            {
                order.IsAllowShipment = false;
                order.LoadError = "Generic ERP: no order loader formula is configured (Config.ERP.Generic.OrderLoaderFormula).";
                LogHelper.LogMessage(order.LoadError, "", "LoadByOrderId");
                return order;
            }

            var shipRequest = new ShipRequest();
            shipRequest.Orders.Add(order);
            // parentOrder only marks the request as multi-order; it is not attached to the
            // request.
            if (parentOrder != null)
            {
                shipRequest.IsMultiOrder = true;
            }

            try
            {
                var result = FormulaHelper.GetDynamicResult(orderLoaderFormula, shipRequest, null);
                // A result that is not an Order falls back to the seeded order, so a formula
                // returning null still yields OrderId and SalesOrder equal to orderId.
                var loadedOrder = result as Order ?? order;
                // A block without a reason is undone; blocking sticks only when the formula also
                // sets LoadError.
                if (!loadedOrder.IsAllowShipment && string.IsNullOrWhiteSpace(loadedOrder.LoadError))
                {
                    loadedOrder.IsAllowShipment = true;
                }
                return loadedOrder;
            }
            catch (Exception e)
            {
                LogHelper.LogMessage($"Generic ERP: order loader formula failed for order '{orderId}': {e}", "",
                    "LoadByOrderId");
                order.IsAllowShipment = false;
                order.LoadError = "Generic ERP order load failed: " + e.Message;
                return order;
            }
        }
    }
}
