using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using EvlaVia.Library;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Windows;
using Config = EvlaVia.Configuration.Config;
using Common = EvlaVia.Common;
using EvlaVia.Common.Enums;

namespace EvlaVia.UI
{
    /// <summary>
    /// This portion is used to handle specific order methods.
    /// </summary>
    internal class OrderManager : OrderGetter
    {
        internal bool IsOrderLoaded { get; set; }
        string orderLoadError = string.Empty;

        public Order GetOrderByOrderId(string orderId, Order parentOrder = null, bool isBulkShipment = false, bool isAutomatedShipping = false)
        {
            ShipRequest shipRequest = new ShipRequest();

            shipRequest.Orders = new List<Order>();
            Order requestOrder = new Order() { OrderId = orderId };
            shipRequest.Orders.Add(requestOrder);

            ActionFormulaHelper.Execute(ActionFormulaType.GetOrderProgrammatically, shipRequest);

            if (shipRequest.IsComposedByFormula)
            {
                IsOrderLoaded = true;
                return new Order() { OrderId = orderId, IsLoadedByFormula = true };
            }
            else if (shipRequest.IsCancelled)
            {
                IsOrderLoaded = false;
                shipRequest.Status = ShipmentStatus.Cancelled.ToString();
                return null;
            }

            try
            {
                IsOrderLoaded = false;

                Order order = base.GetOrder(orderId, isBulkShipment, parentOrder);

                if (isBulkShipment)
                {
                    if (order.IsAllowShipment)
                    {
                        IsOrderLoaded = true;
                    }
                    else
                    {
                        orderLoadError = order.LoadError;
                    }

                    return order;
                }

                if (!order.IsAllowShipment)
                {
                    orderLoadError = order.LoadError;
                    if (!isAutomatedShipping)
                    {
                        EvlaViaMessageBox.Show(order.LoadError, "EvlaVia Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else if (order.IsCustomerOnHold && !string.IsNullOrWhiteSpace(order.LoadError) && !isAutomatedShipping)
                {
                    orderLoadError = order.LoadError;
                    var result = EvlaViaMessageBox.Show(order.LoadError, "Add Order", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    IsOrderLoaded = result == MessageBoxResult.Yes && (parentOrder == null || IsApplyMultiOrderValidation(order, parentOrder, isBulkShipment, isAutomatedShipping));
                }
                else if (parentOrder != null)
                {
                    IsOrderLoaded = IsApplyMultiOrderValidation(order, parentOrder, isBulkShipment, isAutomatedShipping);
                }
                else
                {
                    IsOrderLoaded = true;
                }

                return order;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                orderLoadError = ex.Message;
                return null;
            }
            finally
            {
                if (!IsOrderLoaded)
                {
                    shipRequest.ErrorMessage = requestOrder.LoadError = orderLoadError;
                    ActionFormulaHelper.Execute(ActionFormulaType.AfterOrderDetailsProcessed, shipRequest);
                }
            }
        }

        public List<string> GetOrderIds(string json)
        {
            return base.GetOrderIdsForBulkShipment(json);
        }

        /// <summary>
        /// Apply multi order validation if the bulk is true or valid.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="parentOrder"></param>
        /// <param name="isBulkShipment"></param>
        /// <param name="isAutomatedShipping"></param>
        private bool IsApplyMultiOrderValidation(Order order, Order parentOrder, bool isBulkShipment, bool isAutomatedShipping)
        {
            if (isBulkShipment)
            {
                return true;
            }

            int zipLength = Convert.ToInt32(Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder);

            if (zipLength == 0)
            {
                return true;
            }

            string orderCompareZip = SLLib.Trim(order.ShipPostalCode);
            string parentCompareZip = SLLib.Trim(parentOrder.ShipPostalCode);

            orderCompareZip = orderCompareZip.Length >= zipLength ? orderCompareZip.Substring(0, zipLength) : orderCompareZip;
            parentCompareZip = parentCompareZip.Length >= zipLength ? parentCompareZip.Substring(0, zipLength) : parentCompareZip;

            if (orderCompareZip != parentCompareZip)
            {
                order.LoadError = orderLoadError = "Zip length doesn't match with parent order";

                if (!isAutomatedShipping)
                {
                    EvlaViaMessageBox.Show(orderLoadError, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return false;
            }

            if (Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode)
            {
                if (order.CustomerNumber != parentOrder.CustomerNumber)
                {
                    order.LoadError = orderLoadError = "Customer Number doesn't match with parent order";

                    if (!isAutomatedShipping)
                    {
                        EvlaViaMessageBox.Show(orderLoadError, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    return false;
                }
            }

            if (Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode && order.ShipViaCode != parentOrder.ShipViaCode)
            {
                order.LoadError = orderLoadError = "Shipping instruction code doesn't match with parent order";

                if (!isAutomatedShipping)
                {
                    EvlaViaMessageBox.Show(orderLoadError, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return false;
            }

            if (order.CurrencyCode != parentOrder.CurrencyCode)
            {
                order.LoadError = orderLoadError = "Orders containing multiple currencies cannot be combined for shipment.";

                if (!isAutomatedShipping)
                {
                    EvlaViaMessageBox.Show(orderLoadError, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return false;
            }

            return true;
        }
    }
}
