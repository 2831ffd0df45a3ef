/*
 * Declares the operations on sales order detail lines: updating and inserting freight lines,
 * adding comment, message and shipment lines, setting line ship dates, voiding, and reading
 * inventory and line data. Every member except GetSalesOrderInitLine is abstract, so a concrete
 * subclass must supply each data access step. All members are internal, so only code in this
 * assembly can call them.
 */
using Dapper;
using Microsoft.Data.SqlClient;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Models;
using System;
using System.Collections.Generic;

namespace EvlaVia.Syspro.Library.Repository
{
    public abstract class DetailRepositoryDapper
    {
        /// <summary>
        /// The result is nullable, so callers must handle the case where no value comes back.
        /// </summary>
        internal abstract Decimal? UpdateFreightLine(String orderId, String productClass, Double chargeCost);

        internal abstract void InsertFreightLine(String orderId, String salesOrder, Decimal nextSalesOrderLine, String lineType, Decimal freightCost, Decimal freightCharge, String nComment, String productClass, String taxFreight, string areaGstCode);

        internal abstract void InsertMultiOrderMessageLine(String orderId, String salesOrder, Decimal nextSalesOrderLine, String lineType, String nComment, Decimal nCommentFromLin);

        internal abstract void InsertSpecialServicesComments(String orderId, String salesOrder, String comments, Decimal nextSalesOrderLine, Decimal nCommentFromLin);

        internal abstract void InsertShipmentLine(String orderId, String salesOrder, Decimal nextSalesOrderLine, Decimal nCommentFromLin, String nComment);

        internal abstract void UpdateLineShipDate(String orderId);

        internal abstract List<dynamic> LoadInvMasterBySalesOrder(String orderId);

        /// <summary>
        /// Returns a Decimal, the same type the insert methods take as nextSalesOrderLine.
        /// </summary>
        internal abstract Decimal GetNextSalesOrderLine(String orderId);

        internal abstract Boolean IsFreightLineEvident(String orderId, String productClass);

        internal abstract void PerformVoiding(String orderId, Decimal nCommentFromLin);

        internal abstract List<SysproVoid> GetVoids(ShipRequest shipRequest, string trackingNumber);
        internal abstract void DeleteCommentsLine(string orderId);
        internal abstract Decimal? UpdateFreightLineFromEOD(string orderId, decimal freightChargeMultiplier, decimal freightCostMultiplier);
        internal abstract int InsertEODCommentsLine(string orderId, string nComment);
        /// <summary>
        /// The only member with a body: returns 0 for any orderId unless a subclass overrides it.
        /// </summary>
        internal virtual Int32 GetSalesOrderInitLine(String orderId)
        {
            return 0;
        }
    }
}
