/*
 * Loads the orders selected by a bulk formula into a ship request on a background worker.
 * StartShipmentConsolidation evaluates the formula named by FormulaName against ShipRequest, turns
 * the result into order ids, then fetches each order and appends it to ShipRequest.Orders.
 * Progress reaches 10% after the first two steps, and the remaining 90 points are spread over the
 * orders. FormulaName and ShipRequest must be set first. The worker must be non-null and have
 * progress reporting enabled, because ReportProgress is called on it without a check.
 */
using System.ComponentModel;
using EvlaVia.Configuration.Entities;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.Expressions;
using System;
using System.Collections.Generic;

namespace EvlaVia.UI.AppCode.Managers
{
    public class BulkShipmentManager
    {
        #region Class Variables

        OrderManager orderManager = new OrderManager();
        ShipRequest shipRequest = new ShipRequest();

        private BackgroundWorker worker;
        int percentProgress;

        List<string> lstOrderIds = new List<string>();
        string formulaName = "";

        #endregion

        #region Class Properties

        public ShipRequest ShipRequest
        {
            get { return shipRequest; }
            set { shipRequest = value; }
        }

        public string FormulaName
        {
            get { return formulaName; }
            set { formulaName = value; }
        }

        #endregion

        #region Methods

        public void StartShipmentConsolidation(BackgroundWorker _worker)
        {
            worker = _worker;
            ExecutingBulkFormula();
            GetOrders();
        }

        private void ExecutingBulkFormula()
        {
            worker.ReportProgress(percentProgress += 5, "Executing Bulk Formula"); //5%         
            var resultId = FormulaHelper.GetFormulaResult(formulaName, shipRequest);
            worker.ReportProgress(percentProgress += 5, "Preparing to load Orders"); //5%
            lstOrderIds = orderManager.GetOrderIds(resultId);
        }

        private void GetOrders()
        {
            if (lstOrderIds.Count == 0)
                return;

            int ctr = 1;

            int divider = 0;
            // Points per order out of 90. With 30 orders this is 3, so each loaded order adds 3
            // and the run ends at 10 + 90 = 100. With 7 orders, 12.857 rounds to 13, giving 101,
            // which the clamp below caps at 100.
            decimal number = (decimal)90 / Convert.ToDecimal(lstOrderIds.Count);
            decimal incrementer = new decimal();
            if (number >= 1)
            {
                divider = Convert.ToInt32(Math.Round(number));
            }

            foreach (string orderId in lstOrderIds)
            {
                Order order;
                // The first loaded order is fetched with no parent and marked as the parent. Later
                // orders are fetched with shipRequest.ParentOrder passed in.
                if (shipRequest.Orders.Count == 0)
                    order = orderManager.GetOrderByOrderId(orderId, null, true);
                else
                    order = orderManager.GetOrderByOrderId(orderId, shipRequest.ParentOrder, true);

                // An order that fails to load adds nothing to progress and does not advance ctr,
                // so the counter in the message counts loaded orders only.
                if (orderManager.IsOrderLoaded)
                {
                    order.IsParent = (shipRequest.Orders.Count == 0);
                    shipRequest.Orders.Add(order);

                    // When an order is worth less than one point, the fraction accumulates and
                    // adds a single point each time it reaches 1. With 200 orders, 0.45 per order
                    // yields 90 points over the run.
                    if (number < 1)
                    {
                        incrementer += number;
                        if (incrementer >= 1)
                        {
                            percentProgress++;
                            incrementer -= 1;
                        }
                    }
                    percentProgress += divider;
                    if (percentProgress > 100)
                        percentProgress = 100;

                    worker.ReportProgress(percentProgress, "Loading Orders: " + ctr.ToString() + " of " + lstOrderIds.Count.ToString());
                    ctr++;
                }
            }
        }

        #endregion
    }
}
