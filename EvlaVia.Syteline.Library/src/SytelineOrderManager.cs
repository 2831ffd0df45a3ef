/*
 * Loads a single order through the repository chosen by BaseSyteline and lists order ids from a
 * query described in JSON. LoadByOrderId first normalises the id for the configured mode and then
 * asks the repository for it. A missing order comes back as a placeholder carrying an error, and a
 * loaded order that is not shippable is returned as is. Any other order passes through
 * ValidateOrder. GetOrderIds turns the JSON into a SqlCommand, runs it on a fresh connection and
 * collects the first column of each row.
 */
using Newtonsoft.Json;
using EvlaVia.Common;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Data;

namespace EvlaVia.Syteline.Library
{
    public class SytelineOrderManager : BaseSyteline
    {
        #region Public Methods

        public Order LoadByOrderId(string orderId, Order parentOrder = null)
        {
            orderId = ParseOrderId(orderId);

            var order = orderRepositoryDapper.LoadBySalesOrder(orderId);

            if (order == null)
            {
                // A missing order is reported through a new Order rather than null, so callers
                // check LoadError and IsAllowShipment.
                return new Order()
                {
                    IsAllowShipment = false,
                    LoadError = "Order not found."
                };
            }

            else if (!order.IsAllowShipment)
            {
                // Orders already marked as not shippable skip ValidateOrder, so a parent order
                // cannot make them shippable.
                return order;
            }

            return ValidateOrder(order, parentOrder);
        }

        #endregion

        #region Private Methods
        private string ParseOrderId(string orderId)
        {
            // PickPackShip ids go to the repository unchanged.
            if (Config.ERP.Syteline.Mode == Common.Enums.SytelineConfigMode.PickPackShip)
                return orderId;
            //även N6000001 kommer att parsas igenom nedanför om mindre än 10 tecken
            if (orderId.Length < 10 && Utils.IsIntegerTextAllowed(orderId.Trim()))
            {
                // Ids that are entirely digits and shorter than 10 characters are padded to a
                // width of 10 with spaces.
                orderId = Utils.PadOrderIdWithSpace(orderId, 10);
            }
            else
            {
                // Convert.ToInt16 throws if the configured OrderLength is not a valid short.
                short orderLength = Convert.ToInt16(Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.OrderLength);
                if (orderId.Length < orderLength)
                {
                    string chars = Utils.SplitCharacters(orderId);
                    // Letters form the prefix and the digits are padded to fill the rest. For
                    // example, with OrderLength 10 and "N123" the digit width is 10 - 1 = 9.
                    string numbers = Utils.PadOrderId(Utils.SplitNumbers(orderId), orderLength - chars.Length);
                    orderId = chars + numbers;
                }
            }
            return orderId;
        }

        private Order ValidateOrder(Order order, Order parentOrder)
        {
            if (parentOrder == null)
                return order;

            order.IsAllowShipment = true;
            return order;
        }

        public List<string> GetOrderIds(string json)
        {
            List<string> soIds = new List<string>();
            var expressionView = JsonConvert.DeserializeObject<ExpressionsView>(json);
            var cmd = expressionView.GetSqlCommand();

            DataTable dt = GetDataTable(cmd);
            foreach (DataRow r in dt.Rows)
            {
                // Only the first column of each row is taken as an id, and rows keep the order the
                // query returns them in.
                soIds.Add(r[0].ToString());
            }
            return soIds;
        }

        private DataTable GetDataTable(Microsoft.Data.SqlClient.SqlCommand sqlCommand)
        {
            DataTable dt = new DataTable();

            // Each call opens its own connection, and the using block disposes it even if Fill
            // throws.
            using (var connection = new Microsoft.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                connection.Open();
                sqlCommand.Connection = connection;
                // CommandTimeout is in seconds, so long-running queries get up to an hour.
                sqlCommand.CommandTimeout = 3600;
                var adapter = new Microsoft.Data.SqlClient.SqlDataAdapter(sqlCommand);
                adapter.Fill(dt);
                connection.Close();
            }
            return dt;
        }
        #endregion
    }
}
