/*
 * Distributes the order lines of a ship request across the parcels of a ship result and passes
 * each parcel its lines through two CreateParcelItems overloads. Report chooses one of three cases
 * by comparing the parcel count with the line count: one line per parcel, overflow lines grouped
 * onto the last parcel, or lines split into single units with leftover units going to the last
 * parcel. Any exception, including a ShipQty that Double.Parse rejects, is logged and swallowed.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace EvlaVia.Syteline.Library.API.Results
{
    class PackingResultsReporter
    {
        SytelineCloudHelper sytelineCloudHelper = new SytelineCloudHelper();

        internal void Report(ShipRequest shipRequest, ShipResult shipResult, decimal shipmentId)
        {
            try
            {
                LogHelper.LogMessage("-- Reporting Shipment Packing details to Syteline Cloud --", "", "Report");

                var orderDetails = new List<OrderDetail>();
                var parcelCount = shipResult.Parcels.Count;
                // Lines are flattened in order sequence, then line sequence, so index i can be
                // paired with parcel i below.
                foreach (var order in shipRequest.Orders)
                {
                    orderDetails.AddRange(order.OrderDetails);
                }
                var totalShipQty = orderDetails.Select(x => Double.Parse(x.ShipQty)).Sum();
                // Each parcel needs at least one unit, so a summed ShipQty below the parcel count
                // ends the report with only a log entry.
                if (totalShipQty < parcelCount)
                {
                    LogHelper.LogMessage("PackingResultsReporter: This Shipment cannot be packed into all parcels. TotalShipQty < NumberOfParcels", "", "Report");
                    return;
                }

                if (parcelCount == orderDetails.Count)
                {
                    var i = 0;
                    foreach (var parcel in shipResult.Parcels)
                    {
                        this.CreateParcelItems(parcel, orderDetails.ElementAt(i));
                        i++;
                    }
                }
                else if (parcelCount < orderDetails.Count)
                {
                    var shipQtyPlus = new List<OrderDetail>();
                    int i;
                    for (i = 0; i < shipResult.Parcels.Count - 1; i++)
                    {
                        var parcel = shipResult.Parcels.ElementAt(i);
                        var orderDetail = orderDetails.ElementAt(i);
                        this.CreateParcelItems(parcel, orderDetail);
                    }

                    for (; i < orderDetails.Count; i++)
                    {
                        shipQtyPlus.Add(orderDetails.ElementAt(i));
                    }

                    this.CreateParcelItems(shipResult.Parcels.Last(), shipQtyPlus);
                }
                else
                {
                    // Each line is expanded into Math.Ceiling(ShipQty) units of quantity "1". k
                    // counts units across all lines, so the first parcelCount - 1 units each get
                    // their own parcel and the remaining units are collected for the last parcel.
                    var shipByQtyPlus = new List<OrderDetail>();
                    int k = 0;

                    foreach (var orderDetail in orderDetails)
                    {
                        double shipQty = Double.Parse(orderDetail.ShipQty);

                        // Example: with 3 parcels and lines with ShipQty 2 and 1.5, there are four
                        // units. Units 1 and 2 of the first line go to parcels 0 and 1, and units
                        // 1 and 2 of the second line are gathered for parcel 2.
                        for (int i = 1; i <= Math.Ceiling(shipQty); i++)
                        {
                            if (k < parcelCount - 1)
                            {
                                orderDetail.ShipQty = "1";

                                var parcel = shipResult.Parcels.ElementAt(k);
                                // ItemCustom5 holds the 1-based unit number within its line.
                                orderDetail.ItemCustom5 = i.ToString();
                                this.CreateParcelItems(parcel, orderDetail);
                            }
                            else
                            {
                                orderDetail.ShipQty = "1";
                                orderDetail.ItemCustom5 = i.ToString();
                                // The clone is stored instead of orderDetail because the same
                                // object is overwritten again for its next unit.
                                shipByQtyPlus.Add(orderDetail.Clone());
                            }

                            k++;
                        }
                    }

                    this.CreateParcelItems(shipResult.Parcels.Last(), shipByQtyPlus);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Error in PackingResultsReporter: " + ex.ToString(), "", "Report");
            }
        }

        /// <summary>
        /// TryParse leaves itemCustom5 at 0 when ItemCustom5 is empty or not an integer.
        /// </summary>
        private void CreateParcelItems(Parcel parcel, OrderDetail orderDetail)
        {
            decimal weight = (decimal)parcel.ParActualWeight.Value;

            var itemCustom5 = 0;
            int.TryParse(orderDetail.ItemCustom5, out itemCustom5);

        }

        /// <summary>
        /// This list form serves the last parcel. It reads the parcel's weight once, then the
        /// PartDesc of each grouped line.
        /// </summary>
        private void CreateParcelItems(Parcel parcel, List<OrderDetail> orderDetails)
        {
            decimal weight = (decimal)parcel.ParActualWeight.Value;

            foreach (var orderDetail in orderDetails)
            {

                var itemName = orderDetail.PartDesc;

            }
        }
    }
}
