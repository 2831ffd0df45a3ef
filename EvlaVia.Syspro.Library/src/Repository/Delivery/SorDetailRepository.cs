/*
 * Reads and writes SorDetail rows of one sales order in the Syspro database: freight charge lines,
 * comment lines, line ship dates and voided shipment lines. Each method opens its own
 * SqlConnection from the configured connection string. Reads run parameterised Dapper queries.
 * Writes fill a SysproSorDetail with only the columns to set and pass it to InsertUpdateDetail.
 * Every row this class inserts is tagged MUserDef "SLG", and PerformVoiding and DeleteCommentsLine
 * delete only rows with that tag. Inserting methods take the new line number from the caller,
 * typically obtained from GetNextSalesOrderLine.
 */
using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Helpers;
using EvlaVia.Syspro.Library.Models;
using EvlaVia.Syspro.Library.Results;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Syspro.Library.Repository.Delivery
{
    internal class SorDetailRepository : DetailRepositoryDapper
    {
        /// <summary>
        /// Finds the order's freight line for the product class, skipping lines whose NMscInvCharge
        /// is 'I', and writes a new charge cost to it. It returns that line number, or zero when no
        /// line matches, in which case nothing is written.
        /// </summary>
        internal override decimal? UpdateFreightLine(string orderId, string productClass, double chargeCost)
        {
            decimal salesOrderLine = GetSalesOrderLine(orderId, productClass);

            if (salesOrderLine == decimal.Zero) return decimal.Zero;

            SysproSorDetail detail = new SysproSorDetail();
            // The cast from double throws OverflowException for NaN or values outside the decimal
            // range.
            detail.NMscChargeCost = (decimal)chargeCost;

            // Repeats the lookup filters and pins the line number, doubling single quotes in text
            // values so O'NEIL becomes 'O''NEIL' inside the literal.
            string whereClause = $"SalesOrder = '{orderId?.Replace("'", "''")}' and NMscProductCls = '{productClass?.Replace("'", "''")}' and NMscInvCharge <> 'I' and SalesOrderLine = {salesOrderLine}";

            InsertUpdateDetail(detail, true, whereClause);

            return salesOrderLine;
        }

        /// <summary>
        /// Performs the single write path for this class. It updates the rows matched by
        /// whereClause when isUpdate is true and inserts otherwise, using the table and column
        /// version types returned by SysproEntityHelper.
        /// </summary>
        private void InsertUpdateDetail(SysproSorDetail detail, bool isUpdate = false, string whereClause = null)
        {
            Type tableVersion = SysproEntityHelper.GetSysproTableVersion();
            Type columnVersion = SysproEntityHelper.GetSysproColumnVersion();

            using (SqlConnection conn = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                Database database = new Database(conn);

                if (isUpdate)
                    database.Update<SysproSorDetail>(detail, tableVersion, columnVersion, whereClause);
                else
                    database.Insert<SysproSorDetail>(detail, tableVersion, columnVersion);
            }
        }

        /// <summary>
        /// Inserts a freight line at the caller's line number, carrying cost, charge, product
        /// class, tax code and GST code, and tagged "SLG".
        /// </summary>
        internal override void InsertFreightLine(string orderId, string salesOrder, decimal nextSalesOrderLine, string lineType, decimal freightCost, decimal freightCharge, string nComment, string productClass, string taxFreight, string areaGstCode)
        {
            var sordetail = new SysproSorDetail();

            // The helper returns the highest existing init line, or 1 when none exists. So a
            // maximum of 5 gives 6, and an order with no rows gives 2.
            decimal nextSalesOrderInitLine = GetNextSalesOrderInitLine(orderId);

            sordetail.SalesOrder = orderId;
            sordetail.SalesOrderLine = nextSalesOrderLine;
            sordetail.SalesOrderInitLine = ++nextSalesOrderInitLine;
            sordetail.LineType = lineType;
            sordetail.NComment = nComment;
            sordetail.NMscChargeCost = freightCost;
            sordetail.NMscChargeValue = freightCharge;
            sordetail.NMscProductCls = productClass;
            sordetail.NMscTaxCode = taxFreight;
            sordetail.NMscFstCode = areaGstCode;
            sordetail.MUserDef = "SLG";

            InsertUpdateDetail(sordetail);
        }

        /// <summary>
        /// Inserts an "IL" comment line at the given line number, pointing through NCommentFromLin
        /// at the line it belongs to.
        /// </summary>
        internal override void InsertMultiOrderMessageLine(string orderId, string salesOrder, decimal nextSalesOrderLine, string lineType, string nComment, decimal nCommentFromLin)
        {
            var sordetail = new SysproSorDetail();

            GetNextSalesOrderInitLine(orderId);

            sordetail.SalesOrder = orderId;
            sordetail.SalesOrderLine = nextSalesOrderLine;
            sordetail.NComment = nComment;
            sordetail.NCommentFromLin = nCommentFromLin;
            sordetail.LineType = lineType;
            sordetail.NCommentType = "IL";
            sordetail.MUserDef = "SLG";

            InsertUpdateDetail(sordetail);
        }

        /// <summary>
        /// Returns the line number of one freight line that matches the product class and is not
        /// 'I', or zero when none matches, because Dapper yields default decimal for a missing
        /// value.
        /// </summary>
        private decimal GetSalesOrderLine(string orderId, string productClass)
        {
            string query = "Select Top 1 SalesOrderLine From SorDetail" +
                " Where SalesOrder = @salesOrder and NMscProductCls = @nMscProductCls and NMscInvCharge <> 'I'";

            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                return connection.ExecuteScalar<decimal>(query, new { salesOrder = orderId, nMscProductCls = productClass });
            }
        }

        /// <summary>
        /// Despite its name, returns the current highest SalesOrderInitLine, and callers add one. A
        /// zero or missing result is logged and replaced by 1.
        /// </summary>
        private decimal GetNextSalesOrderInitLine(string orderId)
        {
            string query = "Select Top 1 SalesOrderInitLine From SorDetail" +
                " Where SalesOrder = @salesOrder Order by SalesOrderInitLine DESC";

            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                decimal nextSalesOrderInitLine = connection.ExecuteScalar<decimal>(query, new { salesOrder = orderId });

                if (nextSalesOrderInitLine == decimal.Zero)
                {
                    LogHelper.LogMessage("No sales order found and initializing sordetail");
                    nextSalesOrderInitLine = decimal.One;
                }

                return nextSalesOrderInitLine;
            }
        }

        /// <summary>
        /// Adds a type "6" comment line linked to nCommentFromLin. Unlike InsertShipmentLine, it
        /// leaves NCommentType unset.
        /// </summary>
        internal override void InsertSpecialServicesComments(string orderId, string salesOrder, string comments, decimal nextSalesOrderLine, decimal nCommentFromLin)
        {
            SysproSorDetail detail = new SysproSorDetail();

            detail.MUserDef = "SLG";
            detail.SalesOrder = orderId;
            detail.SalesOrderLine = nextSalesOrderLine;
            detail.NComment = comments;
            detail.NCommentFromLin = nCommentFromLin;
            detail.LineType = "6";

            InsertUpdateDetail(detail);
        }

        /// <summary>
        /// Adds an "IL" comment line of type "6" with an empty text type, linked to
        /// nCommentFromLin, so PerformVoiding can later remove it with its parent.
        /// </summary>
        internal override void InsertShipmentLine(string orderId, string salesOrder, decimal nextSalesOrderLine, decimal nCommentFromLin, string nComment)
        {
            var sordetail = new SysproSorDetail();
            sordetail.SalesOrder = orderId;
            sordetail.SalesOrderLine = nextSalesOrderLine;
            sordetail.NComment = nComment;
            sordetail.NCommentFromLin = nCommentFromLin;
            sordetail.LineType = "6"; //Add Comment.
            sordetail.NCommentType = "IL";
            sordetail.NCommentTextTyp = "";
            sordetail.MUserDef = "SLG";

            InsertUpdateDetail(sordetail);
        }

        internal override void UpdateLineShipDate(string orderId)
        {
            var sordetail = new SysproSorDetail();

            string salesOrderLines = string.Empty;
            string query = "Select SalesOrderLine From SorDetail Where SalesOrder = @salesOrder and LineType in ('1', '7') and MShipQty > 0";
            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                IDataReader reader = connection.ExecuteReader(query, new { salesOrder = orderId });

                while (reader.Read())
                {
                    salesOrderLines += reader[0] + ",";
                }

                salesOrderLines = salesOrderLines.TrimEnd(',');
            }

            // With no qualifying lines, it returns before writing anything.
            if (salesOrderLines == string.Empty) return;

            sordetail.MLineShipDate = DateTime.Today;

            // The IN list repeats the query's filters, so only the lines just read are updated.
            string whereClause = $"SalesOrder = '{orderId?.Replace("'", "''")}' and LineType in  ('1', '7') and MShipQty > 0 and SalesOrderLine IN ({salesOrderLines})";

            InsertUpdateDetail(sordetail, true, whereClause);
        }

        /// <summary>
        /// Returns untyped InvMaster rows for the stock codes on the order's lines, excluding blank
        /// codes. Because of the inner join, a stock code used on two lines appears twice.
        /// </summary>
        internal override List<object> LoadInvMasterBySalesOrder(string orderId)
        {
            List<object> items = new List<object>();

            string query = "Select InvMaster.* from InvMaster" +
                " inner join SorDetail on InvMaster.StockCode = SorDetail.MStockCode" +
                " where SorDetail.SalesOrder = @salesOrder and InvMaster.StockCode <> ''";

            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                items = connection.Query<object>(query, new { salesOrder = orderId }).ToList();
            }

            return items;
        }

        /// <summary>
        /// Returns the highest SalesOrderLine plus one, for example 7 gives 8, and 1 for an order
        /// with no lines.
        /// </summary>
        internal override decimal GetNextSalesOrderLine(string orderId)
        {
            string query = "Select Top 1 SalesOrderLine From SorDetail" +
                " Where SalesOrder = @salesOrder Order by SalesOrderLine Desc";

            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                decimal lastSalesOrderLine = connection.ExecuteScalar<decimal>(query, new { salesOrder = orderId });

                return ++lastSalesOrderLine;
            }
        }

        /// <summary>
        /// Uses the same filter as GetSalesOrderLine, so it is true exactly when UpdateFreightLine
        /// would find a line to update.
        /// </summary>
        internal override bool IsFreightLineEvident(string orderId, string productClass)
        {
            string query = "Select Count(*) From SorDetail Where SalesOrder = @salesOrder and NMscProductCls = @nMscProductCls" +
                " and NMscInvCharge <> 'I'";

            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                int recordsFound = connection.ExecuteScalar<int>(query, new { salesOrder = orderId, nMscProductCls = productClass });

                return recordsFound > 0;
            }
        }

        internal override void PerformVoiding(string orderId, decimal nCommentFromLin)
        {
            string query = "Delete From SorDetail Where MUserDef = 'SLG' and SalesOrder = @salesOrder and (NCommentFromLin = @nCommentFromLin or SalesOrderLine = @nCommentFromLin)";
            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                connection.Execute(query, new { salesOrder = orderId, nCommentFromLin = nCommentFromLin });
            }
        }

        /// <summary>
        /// Finds lines whose NComment contains the tracking number, limited to the request's orders
        /// and to orders with status other than '0'. It returns each order with the parent line of
        /// the matching comment.
        /// </summary>
        internal override List<SysproVoid> GetVoids(ShipRequest shipRequest, string trackingNumber)
        {
            var voids = new List<SysproVoid>();

            string query = "Select SorMaster.SalesOrder as OrderId, SorDetail.NCommentFromLin as NCommentFromLin, SorMaster.OrderStatus as OrderStatus" +
                " From SorDetail inner join SorMaster on SorMaster.SalesOrder = SorDetail.SalesOrder where SorDetail.NComment like @trackingNumber and SorMaster.OrderStatus <> '0'";

            List<string> salesOrders = new List<string>();
            foreach (Order order in shipRequest.Orders)
            {
                salesOrders.Add(order.SalesOrder);
            }

            // Dapper expands the list parameter into one value per order for the IN clause.
            query += " and SorMaster.SalesOrder in @salesOrders";

            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                voids = connection.Query<SysproVoid>(query, new { trackingNumber = $"%{trackingNumber}%", salesOrders = salesOrders }).ToList();
            }

            foreach (SysproVoid sysproVoid in voids)
            {
                // Flags orders at status "8", the status SorMasterRepository.Update writes when
                // asked to update the status.
                sysproVoid.IsUpdateStatus = sysproVoid.OrderStatus == "8" ? true : false;
            }

            return voids;
        }

        /// <summary>
        /// Deletes the order's "SLG" comment lines of type "6", keeping those whose text contains
        /// "Shipped together : ".
        /// </summary>
        internal override void DeleteCommentsLine(string orderId)
        {
            string query = "Delete From SorDetail Where MUserDef = 'SLG' and SalesOrder = @salesOrder and LineType = '6' and NComment not like '%Shipped together : %'";

            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                connection.Execute(query, new { salesOrder = orderId });
            }
        }

        /// <summary>
        /// Scales the stored charge value and cost of the order's type "4" freight line by the two
        /// multipliers. For example, a charge of 20 with a multiplier of 1.5 becomes 30. It returns
        /// the line number, or zero when the order has no such line.
        /// </summary>
        internal override decimal? UpdateFreightLineFromEOD(string orderId, decimal freightChargeMultiplier, decimal freightCostMultiplier)
        {
            decimal salesOrderLine = GetSalesOrderLineEOD(orderId);

            if (salesOrderLine == decimal.Zero) return decimal.Zero;

            SysproSorDetail detail = new SysproSorDetail();
            SysproSorDetail stored;
            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                // Reads the current amounts first, because the multipliers apply to the stored
                // values and not to new ones.
                stored = connection.Query<SysproSorDetail>("Select NMscChargeValue, NMscChargeCost From SorDetail Where SalesOrder = @salesOrder and LineType = '4' and NMscInvCharge <> 'I' and SalesOrderLine = @salesOrderLine",
                    new { salesOrder = orderId, salesOrderLine = salesOrderLine }).First();
            }
            detail.NMscChargeValue = stored.NMscChargeValue * freightChargeMultiplier; //Charge Amount
            detail.NMscChargeCost = stored.NMscChargeCost * freightCostMultiplier; //Freight Cost Amount

            string whereClause = $"SalesOrder = '{orderId?.Replace("'", "''")}' and LineType = '4' and NMscInvCharge <> 'I' and SalesOrderLine = {salesOrderLine}";

            InsertUpdateDetail(detail, true, whereClause);

            return salesOrderLine;
        }

        /// <summary>
        /// Works like GetSalesOrderLine, but selects by line type "4" instead of product class.
        /// </summary>
        private decimal GetSalesOrderLineEOD(string orderId)
        {
            string query = "Select Top 1 SalesOrderLine From SorDetail" +
                " Where SalesOrder = @salesOrder and LineType = '4' and NMscInvCharge <> 'I'";

            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                return connection.ExecuteScalar<decimal>(query, new { salesOrder = orderId });
            }
        }

        /// <summary>
        /// Inserts an "IL" comment line whose line number and parent line come from ResultVariables
        /// rather than parameters, so those must already hold this order's values. It returns 1
        /// after the insert.
        /// </summary>
        internal override int InsertEODCommentsLine(string orderId, string nComment)
        {
            SysproSorDetail detail = new SysproSorDetail();

            detail.SalesOrder = orderId; //Sales Order ID 
            detail.SalesOrderLine = ResultVariables.NextSalesOrderLine;
            detail.LineType = "6"; //Add Comment.
            detail.NComment = nComment; //Comment texts/messages.
            detail.NCommentFromLin = ResultVariables.NCommentFromLin;
            detail.NCommentType = "IL"; //Type is always IL.
            detail.NCommentTextTyp = "";
            detail.MUserDef = "SLG";

            InsertUpdateDetail(detail);

            return 1;
        }
    }
}
