/*
 * Loads orders for shipping, decides whether each may ship, and voids shipments.
 * LoadByOrderIdDapper pads the id, loads either a return authorisation or a sales order depending
 * on mode, and hands it to ValidateOrder. ValidateOrder fills in a status description, checks the
 * status against the codes the mode allows, and applies hold and parent-order rules. A rejection
 * comes back as a new Order holding only IsAllowShipment false and LoadError, not as an exception.
 * SysproVoider goes through the voids found for a tracking number and reverts status and detail
 * lines.
 */
using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Syspro.Library.Helpers;
using System.Collections.Generic;
using System.Data;

namespace EvlaVia.Syspro.Library
{
    public class SysproOrderManager : BaseSyspro
    {
        private readonly string strOrderOrDispatch;

        public SysproOrderManager()
        {
            // Set once in the constructor, so a later mode change does not alter the wording of
            // errors; Delivery and Return both give "Order".
            strOrderOrDispatch = Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch ? "Dispatch" : "Order";

        }
        public Order LoadByOrderIdDapper(string orderId, bool isBulkShipment, Order parentOrder = null)
        {
            var order = new Order();
            orderId = SysproUtils.PadOrderId(orderId);

            if (Config.ERP.Syspro.Mode == SysproConfigMode.Return)
            {
                order = rmaMasterRepository.LoadByRmaNumber(orderId);

            }
            else
            {
                order = masterRepositoryDapper.LoadBySalesOrder(orderId, isBulkShipment);
            }
          
            // A missing order becomes an invalid order, for example "Dispatch is not found".
            if (order == null) return InvalidOrder($"{strOrderOrDispatch} is not found");

            return ValidateOrder(order, parentOrder, isBulkShipment);

        }

        /// <summary>
        /// The JSON is read as an ExpressionsView, whose GetSqlCommand builds the query. The first
        /// column of each row becomes an id string, and a database null becomes an empty string.
        /// </summary>
        public List<string> GetOrderIds(string json)
        {
            var expressionsView = JsonConvert.DeserializeObject<ExpressionsView>(json);
            List<string> orders = new List<string>();

            SqlCommand sqlCommand = expressionsView.GetSqlCommand();

            DataTable dt = GetDataTable(sqlCommand);
            foreach (DataRow dr in dt.Rows)
            {
                orders.Add(dr[0].ToString());
            }

            return orders;
        }
        /// <summary>
        /// The command timeout is raised to 3600 seconds, and the using block closes the connection
        /// even if Fill throws.
        /// </summary>
        private DataTable GetDataTable(SqlCommand sqlCommand)
        {
            DataTable dt = new DataTable();

            using (SqlConnection con = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                con.Open();
                sqlCommand.Connection = con;
                sqlCommand.CommandTimeout = 3600;
                SqlDataAdapter da = new SqlDataAdapter(sqlCommand);
                da.Fill(dt);

                con.Close();
            }
            return dt;
        }
        private Order ValidateOrder(Order order, Order parentOrder, bool isBulkShipment)
        {
            // Bulk shipments skip every check, including the status text, so OrderStatusText and
            // IsAllowShipment keep whatever the repository set.
            if (isBulkShipment)
            {
                return order;
            }

            // The status text has to be set before ValidateStatus, because that method's error
            // message includes OrderStatusText.
            CreateOrderStatusText(order);

            // ValidateStatus only marks the order, so validation continues. A later hold or parent
            // check can replace it with a new invalid order; if none fires, the marked order is
            // returned with its LoadError.
            ValidateStatus(order);

            // Under Rejection a held customer is refused outright. Under Warning the LoadError
            // carries a question for the user, and that check needs a loaded Customer.
            if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification == HoldStatusNotification.Rejection.ToString() &&
                order.IsCustomerOnHold == true)
            {
                return InvalidOrder($"{strOrderOrDispatch} can not be added because it is in Hold status");
            }

            if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification == HoldStatusNotification.Warning.ToString() &&
                order.Customer != null &&
                order.IsCustomerOnHold)
            {

                string customerName = string.IsNullOrWhiteSpace(order.Customer.Name) ? "" : order.Customer.Name.Trim();

                return InvalidOrder($"Customer {customerName} is on hold. Would you like to continue processing shipment?");
            }

            // With no parent order, validation ends here and the multi-order rules are skipped.
            if (parentOrder == null)
            {
                return order;
            }

            // The multi-ship-code switch is read from Config.ERP.OrderOptions, while the status
            // switch below is read from Config.ERP.Syspro.OrderOptions.
            if (Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode &&
                order.SYS_MultiShipCode != parentOrder.SYS_MultiShipCode)
            {
                return InvalidOrder("MultiShipCode doesn't match with parent order");
            }

            if (Config.ERP.Syspro.OrderOptions.OrderProcessing.MultiOrderValidation.IsOrderDispatchStatus &&
               order.OrderStatus != parentOrder.OrderStatus)
            {
                return InvalidOrder("Order Status doesn't match with parent order");
            }

            return order;

        }
        /// <summary>
        /// Invalid results are new Order objects holding none of the loaded order data.
        /// </summary>
        private Order InvalidOrder(string exceptionMessage) => new Order { IsAllowShipment = false, LoadError = exceptionMessage };
        private void CreateOrderStatusText(Order order)
        {

            // Any mode other than Delivery, including Return, uses the dispatch-note descriptions.
            if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery) CreateOrderStatusTextDeliveryConfig(order);
            else CreateOrderStatusTextDispatchNote(order);
        }
        private void CreateOrderStatusTextDeliveryConfig(Order order)
        {
            // Codes are compared as exact strings, so a padded or lowercase code such as "s" maps
            // to Unknown.
            if (order.OrderStatus == "0") order.OrderStatusText = "In process";
            else if (order.OrderStatus == "1") order.OrderStatusText = "Open order";
            else if (order.OrderStatus == "2") order.OrderStatusText = "Open backorder";
            else if (order.OrderStatus == "3") order.OrderStatusText = "Released backorder";
            else if (order.OrderStatus == "4") order.OrderStatusText = "In warehouse";
            else if (order.OrderStatus == "8") order.OrderStatusText = "Ready to invoice";
            else if (order.OrderStatus == "9") order.OrderStatusText = "Complete";
            else if (order.OrderStatus == "*") order.OrderStatusText = "Cancelled during entry";
            else if (order.OrderStatus == "\\") order.OrderStatusText = "Cancelled";
            else if (order.OrderStatus == "F") order.OrderStatusText = "Forward";
            else if (order.OrderStatus == "S") order.OrderStatusText = "Suspense";
            else order.OrderStatusText = "Unknown";
        }
        private void CreateOrderStatusTextDispatchNote(Order order)
        {
            if (order.OrderStatus == "0") order.OrderStatusText = "In process";
            else if (order.OrderStatus == "3") order.OrderStatusText = "Entered, dispatch to print";
            else if (order.OrderStatus == "5") order.OrderStatusText = "Dispatch note printed";
            else if (order.OrderStatus == "7") order.OrderStatusText = "Released to invoice";
            else if (order.OrderStatus == "9") order.OrderStatusText = "Complete";
            else if (order.OrderStatus == "*") order.OrderStatusText = "Cancelled";
            else if (order.OrderStatus == "H") order.OrderStatusText = "Hold";
            else if (order.OrderStatus == "S") order.OrderStatusText = "Shortage suspense";
            else order.OrderStatusText = "Unknown";
        }
        /// <summary>
        /// Delivery mode always allows status 4, and allows 1, 3 or 8 only when the matching
        /// setting is on. Dispatch mode always allows 3 and 5, and allows 7 only when enabled. Any
        /// other mode leaves the flag true. For example, a delivery order at status 8 with its
        /// setting off gets "Invalid Order Status - Ready to invoice".
        /// </summary>
        private void ValidateStatus(Order order)
        {
            bool isAllowShipment = true;
            if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery)
            {
                var IsAllowShipmentProcessingFromStatus1 = order.OrderStatus == "1" &&
                    Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsAllowShipmentProcessingFromStatus1;

                var IsAllowShipmentProcessingFromStatus3 = order.OrderStatus == "3" &&
                   Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsAllowShipmentProcessingFromStatus3;

                var IsAllowShipmentProcessingFromStatus8 = order.OrderStatus == "8" &&
                  Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsAllowShipmentProcessingFromStatus8;

                isAllowShipment = (order.OrderStatus == "4" ||
                    IsAllowShipmentProcessingFromStatus1 ||
                    IsAllowShipmentProcessingFromStatus3 ||
                    IsAllowShipmentProcessingFromStatus8);

            }
            else if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
            {
                var IsAllowShipmentProcessingFromStatus7 = order.OrderStatus == "7" &&
                    Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.IsAllowShipmentProcessingFromStatus7;

                isAllowShipment = (order.OrderStatus == "3" || order.OrderStatus == "5") || IsAllowShipmentProcessingFromStatus7;

            }

            // When the status is allowed, any earlier LoadError on the order is left as it was.
            if (!isAllowShipment)
            {
                order.LoadError = $"Invalid {strOrderOrDispatch} Status - {order.OrderStatusText}";
            }

            order.IsAllowShipment = isAllowShipment;
        }






    }
    public class SysproVoider : BaseSysproVoider
    {
        public void Void(ShipRequest shipRequest, string trackingNumber, SysproConfigMode mode)
        {
            // InitializeClasses is called with the mode before either repository is used.
            InitializeClasses(mode);

            var voids = detailRepositoryDapper.GetVoids(shipRequest, trackingNumber);
            // A null or empty void list means there is nothing to undo.
            if (voids == null || voids.Count < 1) return;

            // Each item can take two separate steps: a master status update when it is flagged,
            // and a detail reversal unless its status is 9. A missing NCommentFromLin is passed as
            // 0.
            foreach (var item in voids)
            {
                if (item.IsUpdateStatus)
                {
                    masterRepositoryDapper.UpdateStatusFromVoider(item.OrderId);
                }

                if (item.OrderStatus != "9")
                {
                    detailRepositoryDapper.PerformVoiding(item.OrderId,
                        item.NCommentFromLin.HasValue ? item.NCommentFromLin.Value : 0m);
                }
            }

        }
    }
}
