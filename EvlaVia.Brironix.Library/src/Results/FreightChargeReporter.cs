using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Brironix.Library.Repository;
using EvlaVia.Helpers;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;
using static EvlaVia.Expressions.FormulaHelper;

namespace EvlaVia.Brironix.Library.Results
{
    public class FreightChargeReporter
    {
        private readonly MiscChrgRepository miscChrgRepository = new MiscChrgRepository();
        private readonly ShipMiscRepository ShipMiscRepository = new ShipMiscRepository();
        private readonly OrderMscRepository orderMscRepository = new OrderMscRepository();
        internal string GetShipmentFreightChargesData(ShipRequest shipRequest, ShipResult shipResult, Dispatcher dispatcher, out bool success)
        {
            success = false;
            string result = string.Empty;
            try
            {
                string conditionFlag = "A";
                string shipmentFreightChargeCode = ValidateShipmentFreightCode(shipRequest, shipResult, dispatcher, out success);
                if (!success)
                {
                    return string.Empty;
                }
                string chargeDescription = "Shipment - " + shipmentFreightChargeCode;
                string chargeAmount = GetFreightCharges(shipRequest.ParentOrder, shipRequest).ToString("n2");
                string updateLineFlag = "A";
                result += shipmentFreightChargeCode + "~" + conditionFlag + "~" + chargeDescription + "~" + chargeAmount + "~" + chargeAmount + "~" + updateLineFlag;
            }
            catch (Exception exception)
            {
                LogHelper.LogMessage("Error in FreightChargeReporter: " + exception, "", "GetShipmentFreightChargesData");
            }

            return result;
        }

        internal string GetOrderFreightChargesData(ShipRequest shipRequest, ShipResult shipResult, Dispatcher dispatcher, out bool success)
        {
            success = false;
            string result = string.Empty;
            try
            {
                List<string> freightChargeLines = new List<string>();
                string conditionFlag = "A";
                string orderFreightChargeCode = "";
                foreach (string order in shipRequest.Orders.Where(p => p.OrderDetails.Count > 0).ToList().Select(p => p.SalesOrder).ToList().Distinct().ToList())
                {
                    string updateFlag = GetFreightUpdateFlag(order);
                    orderFreightChargeCode = ValidateOrderFreightCode(shipRequest, shipResult, updateFlag, dispatcher, out success);
                    if (!success)
                    {
                        return string.Empty;
                    }
                    string orderMscAmount = GetFreightChargesBySalesOrder(order, shipRequest).ToString("n2");
                    string orderMscDesc = "Order - " + orderFreightChargeCode;
                    freightChargeLines.Add(order + "~" + orderFreightChargeCode + "~" + conditionFlag + "~" + orderMscDesc + "~" + orderMscAmount + "~" + updateFlag);
                }
                result = string.Join("|", freightChargeLines);
            }
            catch (Exception exception)
            {
                success = false;
                LogHelper.LogMessage("Error in FreightChargeReporter: " + exception, "", "GetOrderFreightChargesData");
            }

            return result;
        }

        private string ValidateShipmentFreightCode(ShipRequest shipRequest, ShipResult shipResult, Dispatcher dispatcher, out bool success)
        {
            success = false;
            string freightCode = Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedShipmentFreightChargeCode;
            if (Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedShipmentFreightChargeCode)
            {
                success = true;
                return freightCode;
            }

            freightCode = GetStringResult(freightCode, shipRequest, shipResult);

            if (!miscChrgRepository.IsValidateFreightChargeCode(freightCode, true))
            {
                success = false;
                LogHelper.LogMessage("Error: ShipmentFreightChargeCode - " + freightCode + " is invalid.", "", "ValidateShipmentFreightCode");
                dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("ERP Result Reporter Failed: ShipmentFreightChargeCode - " + freightCode + " is invalid.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            else
            {
                success = true;
            }

            return freightCode;
        }

        private string ValidateOrderFreightCode(ShipRequest shipRequest, ShipResult shipResult, string updateFlag, Dispatcher dispatcher, out bool success)
        {
            success = false;
            string freightCode = Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedOrderFreightChargeCode;
            if (Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedOrderFreightChargeCode)
            {
                success = true;
                return freightCode;
            }

            freightCode = GetStringResult(freightCode, shipRequest, shipResult);

            if (updateFlag == "")
            {
                success = true;
                return freightCode;
            }

            if (!miscChrgRepository.IsValidateFreightChargeCode(freightCode, false))
            {
                success = false;
                LogHelper.LogMessage("Error: OrderFreightChargeCode - " + freightCode + " is invalid.", "", "ValidateOrderFreightCode");
                dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("ERP Result Reporter Failed: OrderFreightChargeCode - " + freightCode + " is invalid.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            else
            {
                success = true;
            }

            return freightCode;
        }

        private string GetFreightUpdateFlag(string salesOrder)
        {
            string freightUpdateFlag;
            if (Config.ERP.Brironix.FreightCharges.FreightLine.IsFreightLineEvident)
            {
                bool isFreightLineExist = IsFreightLineExist(salesOrder, Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.OrderFreightChargeCode);
                if (Config.ERP.Brironix.FreightCharges.FreightLine.IsUpdateExisitngOrderFrieghtChargeIfOrderIsChosen)
                {
                    if (isFreightLineExist)
                    {
                        freightUpdateFlag = "U";
                    }
                    else
                    {
                        freightUpdateFlag = "A";
                    }
                }
                else
                {
                    if (isFreightLineExist)
                    {
                        freightUpdateFlag = string.Empty;
                    }
                    else
                    {
                        freightUpdateFlag = "A";
                    }
                }
            }
            else
            {
                // order freight charge is ALWAYS created as new row
                freightUpdateFlag = "A";
            }
            return freightUpdateFlag;
        }

        private bool IsFreightLineExist(string salesOrder, string freightCodes)
        {
            bool isFreightLineExist = false;

            var orderMscCharges = orderMscRepository.GetOrderMscCharges(salesOrder, freightCodes);
            if (orderMscCharges != null)
            {
                isFreightLineExist = true;
            }

            return isFreightLineExist;
        }

        private double GetFreightCharges(Order order, ShipRequest shipRequest)
        {
            double freightCharges = order.ErpFreightCharge;
            if (order.IsParent)
            {
                if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.NoSpred.ToString())
                {
                    freightCharges = shipRequest.ParentOrder.ErpFreightCharge;
                }
            }
            return freightCharges;
        }

        private double GetFreightChargesBySalesOrder(string salesOrder, ShipRequest shipRequest)
        {
            double orderFreightCharge = 0;
            var isSalesOrderParent = shipRequest.Orders.Where(p => p.SalesOrder == salesOrder && p.IsParent).FirstOrDefault() != null ? true : false;
            if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.NoSpred.ToString())
            {
                if (isSalesOrderParent)
                {
                    orderFreightCharge = shipRequest.ParentOrder.ErpFreightCharge;
                }
            }
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.DivideFreightChargesEqually.ToString())
            {
                double shipmentFreightAmount = shipRequest.ShipmentInformation.ErpFreightCharge.Value;
                int countSalesOrders = shipRequest.Orders.Where(p => p.OrderDetails.Count > 0).ToList().Select(p => p.SalesOrder).ToList().Distinct().Count();
                orderFreightCharge = shipmentFreightAmount / countSalesOrders;
            }
            else
            {
                orderFreightCharge = shipRequest.Orders.Where(p => p.OrderDetails.Count > 0).ToList().Where(p => p.SalesOrder == salesOrder).Sum(x => x.ErpFreightCharge);
            }
            return orderFreightCharge;
        }
    }
}
