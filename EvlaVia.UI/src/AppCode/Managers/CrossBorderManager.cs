/*
 * Loads the orders from cross-border transactions in a date range into one ShipRequest and reports
 * progress to a BackgroundWorker. Callers set StartDate and EndDate, then call StartConsolidation
 * with the worker, which stores it and runs GetOrders. The first order loaded becomes the parent,
 * and later orders are loaded against the request's ParentOrder. Progress goes up by 5 twice, and
 * then roughly 90 points are spread over the orders.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace EvlaVia.UI.AppCode.Managers
{
    #region CrossBorderManager
    public class CrossBorderManager
    {
        
        /// <summary>
        /// These fields hold state for the whole instance; percentProgress and shipRequest are
        /// never reset, so a second run continues from the earlier progress value and adds to the
        /// same order list.
        /// </summary>
        OrderManager orderManager = new OrderManager();
        private ShipRequest shipRequest = new ShipRequest();
        LogViewerRepository logViewerRepository = new LogViewerRepository();
        List<string> lstOrderIds = new List<string>();
        public ShipRequest ShipRequest
        {
            get { return shipRequest; }
            set { shipRequest = value; }
        }

        private string startDate = "";
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        private string endDate = "";
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        private BackgroundWorker worker;
        private int percentProgress;

        public CrossBorderManager()
        { }

        public void StartConsolidation(BackgroundWorker _worker)
        {
            worker = _worker;
            GetOrders();
        }

        private void GetOrders()
        {
            // The += runs before the report, so the first report is 5 and the second is 10.
            worker.ReportProgress(percentProgress += 5, "Preparing to load Orders");
            LogViewerFilter logViewerFilter = new LogViewerFilter();
            logViewerFilter.FromDate = StartDate;
            logViewerFilter.ToDate = EndDate;
            // Distinct removes duplicate IDs, so each order is loaded once even if it appears in
            // several transactions.
            lstOrderIds = logViewerRepository.GetCrossBorderTransaction(logViewerFilter.FromDate, logViewerFilter.ToDate).Orders
                .Select(o => o.OrderId).Distinct().ToList();
            worker.ReportProgress(percentProgress += 5, "Preparing to load Orders");

            // With no orders, the last report the worker sees is 10.
            if (lstOrderIds.Count == 0)
            {
                return;
            }
            int count = 1;
            int eachAmount = 0;
            // Example: 4 orders gives 22.5, and Math.Round rounds it to even, giving 22, so
            // loading ends at 10 + 4×22 = 98. With 200 orders, 0.45 rounds to 0 and the bar stays
            // at 10.
            decimal amount = 90 / Convert.ToDecimal(lstOrderIds.Count);
            decimal tempCnt = 0;
            if (amount > 0)
            {
                eachAmount = Convert.ToInt32(Math.Round(amount));
            }
            foreach (string orderId in lstOrderIds)
            {
                Order order;
                // Only the first order is loaded without a parent; every later order is loaded
                // with shipRequest.ParentOrder.
                if (shipRequest.Orders.Count == 0)
                {
                    order = orderManager.GetOrderByOrderId(orderId, null, true, false);
                }
                else
                {
                    order = orderManager.GetOrderByOrderId(orderId, shipRequest.ParentOrder, true, false);
                }

                // An order that fails to load is skipped without advancing count or progress, so
                // the "of N" text can end below N.
                if (orderManager.IsOrderLoaded)
                {
                    // IsParent is true only for the first order added to the request.
                    order.IsParent = shipRequest.Orders.Count == 0;
                    shipRequest.Orders.Add(order);
                    if (amount < 0)
                    {
                        tempCnt += amount;
                        if (tempCnt > 0)
                        {
                            percentProgress += 1;
                            tempCnt = 0;
                        }
                    }
                    percentProgress += eachAmount;
                    // Clamped so rounding up across many orders cannot report more than 100.
                    if (percentProgress > 100)
                        percentProgress = 100;

                    worker.ReportProgress(percentProgress, "Loading Orders: " + count.ToString() + " of " + lstOrderIds.Count);
                    count += 1;
                }
            }
        }
    }
    #endregion
}
