/*
 * Loads a sales order through a release repository and decides whether it may ship, returning
 * either the loaded order or a new Order with IsAllowShipment false and a LoadError message.
 * LoadByOrderId fetches the order, then ValidateOrder checks the header's OpenOrder flag, the
 * customer match against an optional parent order and that detail lines exist.
 * ParseOrderDetailLines then scans each release line and sets the ourStockQtyFailed field, which
 * ValidateShipOrderComplete reads afterwards, so the parse must run first on the same instance.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Brironix.Library.Repository;
using EvlaVia.Brironix.Library.Repository.Release;
using EvlaVia.Helpers.Library;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Brironix.Library
{
    public class BrironixOrderManager
    {
        protected internal OrderRepository orderRepository;
        private bool ourStockQtyFailed;

        public Order LoadByOrderId(string orderId, Order parentOrder = null)
        {
            // A new repository is created on every call and stored in the field, replacing any
            // earlier one.
            orderRepository = new ReleaseOrderRepository();
            Order order = orderRepository.LoadBySalesOrder(orderId);

            if (order == null)
            {
                return new Order
                {
                    IsAllowShipment = false,
                    LoadError = "Order not found."
                };
            }

            // Orders the repository already marked as not shippable skip validation and are
            // returned unchanged.
            if (!order.IsAllowShipment)
                return order;

            return ValidateOrder(order, parentOrder);
        }

        private Order ValidateOrder(Order order, Order parentOrder)
        {
            // Header fields are read from the ERP entity named "OrderHed" attached to the order.
            var ordHedEntity = order.ERPEntities.FirstOrDefault(p => p.EntityName == "OrderHed").EntityObject;

            if (!Convert.ToBoolean(SLLib.GetDynamicFieldValue(ordHedEntity, "OpenOrder")))
                return InvalidOrder("OrderHed.OpenOrder = 0");

            // If parent ordernum is provided means child order is being passed to this method
            if (parentOrder != null && order.CustomerNumber != parentOrder.CustomerNumber)
                return InvalidOrder("Customer Number doesn't match with parent order");

            if (order.OrderDetails.Count == 0)
                return InvalidOrder("No line items where OpenRelease = 1 and VoidRelease = 0");

            ParseOrderDetailLines(order);

            order = ValidateShipOrderComplete(order, ordHedEntity);

            if (!order.IsAllowShipment)
                return order;

            // Without a parent order, the result of the ship-complete check is returned as is.
            if (parentOrder == null)
                return order;

            order.IsAllowShipment = true;
            return order;
        }
        private List<Tuple<string, string, string>> lstItems;
        private void ParseOrderDetailLines(Order order)
        {
            lstItems = new List<Tuple<string, string, string>>();
            // Reset on each parse so a shortage found for an earlier order does not carry over.
            ourStockQtyFailed = false;
            foreach (var orderDetail in order.OrderDetails)
            {
                var orRelEntity = orderDetail.ERPEntities.FirstOrDefault(p => p.EntityName == "OrderRel").EntityObject;

                // One short line is enough to set the flag. For example, OurStockQty 3 against
                // ShipQty 5 marks the whole order as short, and nothing in the loop clears it
                // again.
                if (Convert.ToDecimal(SLLib.GetDynamicFieldValue(orRelEntity, "OurStockQty")) < Convert.ToDecimal(orderDetail.ShipQty))
                    ourStockQtyFailed = true;

                string warehouseCode = SLLib.GetDynamicFieldValue(orRelEntity, "WarehouseCode");
                string shipToNum = SLLib.GetDynamicFieldValue(orRelEntity, "ShipToNum");
                string shipVia = SLLib.GetDynamicFieldValue(orRelEntity, "ShipViaCode");

                // Records the warehouse, ship-to and ship-via of each line, in detail order.
                lstItems.Add(Tuple.Create(warehouseCode, shipToNum, shipVia));
            }
        }


        private Order ValidateShipOrderComplete(Order order, dynamic ordHedEntity)
        {
            // When the configured override is on, the ship-complete check is skipped entirely.
            if (Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowShipOrderCompleteOverride)
                return order;
            if (Convert.ToBoolean(SLLib.GetDynamicFieldValue(ordHedEntity, "ShipOrderComplete")))
            {
                // A stock shortage rejects the order only when the header requires a complete
                // shipment; otherwise partial stock passes.
                if (ourStockQtyFailed)
                    return InvalidOrder("ShipOrderComplete: OurStockQty is less than OurReqQty");
            }
            return order;
        }
        /// <summary>
        /// Builds an Order that holds only the error, so a rejected result carries none of the
        /// loaded order's data.
        /// </summary>
        private Order InvalidOrder(string exceptionMessage)
        {
            return new Order
            {
                IsAllowShipment = false,
                LoadError = exceptionMessage
            };
        }
    }
}
