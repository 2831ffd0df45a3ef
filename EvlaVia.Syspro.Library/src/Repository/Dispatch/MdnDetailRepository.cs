/*
 * Reads and writes dispatch-note detail rows in the MdnDetail table, keyed by the dispatch note
 * passed in as orderId. The insert methods each build a SysproMdnDetail stamped with MUserDef
 * "SLG" and SalesOrderLine 0, and hand it to InsertUpdateDetail. The update methods first look up
 * the line number to change, then pass InsertUpdateDetail a literal where clause. Reads and
 * deletes run parameterized Dapper queries. Every method opens and disposes its own connection,
 * and the class keeps no state between calls. The caller supplies line numbers for inserts, for
 * example from GetNextSalesOrderLine.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using EvlaVia.Syspro.Library.Helpers;
using EvlaVia.Syspro.Library.Models;
using EvlaVia.Configuration;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Syspro.Library.Results;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common;
using EvlaVia.Expressions;
using System.Data.SqlTypes;

namespace EvlaVia.Syspro.Library.Repository.Dispatch
{
    internal class MdnDetailRepository : DetailRepositoryDapper
    {
        /// <summary>
        /// Sets the charge cost on the first non-invoiced line of the given product class and
        /// returns that line's number. Only NMscChargeCost is assigned on the entity written back.
        /// </summary>
        internal override decimal? UpdateFreightLine(string orderId, string productClass, double chargeCost)
        {
            decimal dispatchNoteLine = GetDispatchNoteLine(orderId, productClass);
            // GetDispatchNoteLine yields 0 when no line matches, so nothing is written and 0 tells
            // the caller no freight line was found.
            if (dispatchNoteLine == 0)
            {
                return 0;
            }
            decimal? nMscChargeCost = (decimal?)chargeCost;
            SysproMdnDetail mdnDetail = new SysproMdnDetail();
            mdnDetail.NMscChargeCost = nMscChargeCost;
            // The where clause repeats the lookup filter and adds the line number, so the update
            // can only touch the line that was just found.
            string whereClause = $"DispatchNote = '{EscapeSqlValue(orderId)}' and NMscProductCls = '{EscapeSqlValue(productClass)}' and NMscInvCharge <> 'I' and DispatchNoteLine = {dispatchNoteLine}";
            InsertUpdateDetail(mdnDetail, isUpdate: true, whereClause);
            return dispatchNoteLine;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example O'Neil
        /// becomes O''Neil. A null value stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Resolves the table and column types from SysproEntityHelper and writes through Database
        /// on a new connection. With isUpdate false it inserts and ignores whereClause; with
        /// isUpdate true the caller must supply a where clause that is already escaped.
        /// </summary>
        private void InsertUpdateDetail(SysproMdnDetail detail, bool isUpdate = false, string whereClause = null)
        {
            Type entityType = SysproEntityHelper.GetSysproTableVersion();
            Type columnEnum = SysproEntityHelper.GetSysproColumnVersion();
            using (SqlConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                Database database = new Database(connection);

                if (isUpdate)
                {
                    database.Update(detail, entityType, columnEnum, whereClause);
                }
                else
                {
                    database.Insert(detail, entityType, columnEnum);
                }
            }
        }

        /// <summary>
        /// Adds a freight line that stores both cost and charge plus the product class and tax
        /// codes. The salesOrder argument is not used, and SalesOrder is always stored as an empty
        /// string.
        /// </summary>
        internal override void InsertFreightLine(string orderId, string salesOrder, decimal nextSalesOrderLine, string lineType, decimal freightCost, decimal freightCharge, string nComment, string productClass, string taxFreight, string areaGstCode)
        {
            SysproMdnDetail mdnDetail = new SysproMdnDetail
            {
                DispatchNote = orderId,
                SalesOrder = "",
                SalesOrderLine = (decimal?)0,
                DispatchNoteLine = nextSalesOrderLine,
                LineType = lineType,
                NComment = nComment,
                NMscChargeCost = freightCost,
                NMscChargeValue = freightCharge,
                NMscProductCls = productClass,
                NMscTaxCode = taxFreight,
                NMscFstCode = areaGstCode,
                MUserDef = "SLG",
            };

            InsertUpdateDetail(mdnDetail);
        }

        /// <summary>
        /// Adds an "IL" comment line that points back to the detail line nCommentFromLin through
        /// NCommentFromLin. It is numbered nextSalesOrderLine.
        /// </summary>
        internal override void InsertMultiOrderMessageLine(string orderId, string salesOrder, decimal nextSalesOrderLine, string lineType, string nComment, decimal nCommentFromLin)
        {
            SysproMdnDetail mdnDetail = new SysproMdnDetail
            {
                DispatchNote = orderId,
                DispatchNoteLine = nextSalesOrderLine,
                SalesOrder = "",
                SalesOrderLine = (decimal?)0,
                NComment = nComment,
                NCommentFromLin = nCommentFromLin,
                LineType = lineType,
                NCommentType = "IL",
                MUserDef = "SLG",
            };

            InsertUpdateDetail(mdnDetail);
        }

        /// <summary>
        /// Uses the same filter as IsFreightLineEvident. When no row matches, ExecuteScalar yields
        /// the decimal default, 0, which callers read as "not found". In SQL, rows where
        /// NMscInvCharge is NULL fail the &lt;&gt; 'I' test and are skipped.
        /// </summary>
        private decimal GetDispatchNoteLine(string orderId, string productClass)
        {
            decimal line;

            string sql = @"Select Top 1 DispatchNoteLine From MdnDetail Where DispatchNote = @dispatchNote and NMscProductCls = @nMscProductCls and NMscInvCharge <> 'I'";
            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                line = db.ExecuteScalar<decimal>(sql, new { dispatchNote = orderId, nMscProductCls = productClass });
            }

            return line;
        }

        /// <summary>
        /// Adds a type "6" comment line that carries the special-services text. Unlike the shipment
        /// line, it sets no NCommentType.
        /// </summary>
        internal override void InsertSpecialServicesComments(string orderId, string salesOrder, string comments, decimal nextSalesOrderLine, decimal nCommentFromLin)
        {
            SysproMdnDetail mdnDetail = new SysproMdnDetail
            {
                DispatchNote = orderId,
                SalesOrder = "",
                SalesOrderLine = (decimal?)0,
                DispatchNoteLine = nextSalesOrderLine,
                NComment = comments,
                NCommentFromLin = nCommentFromLin,
                LineType = "6",
                MUserDef = "SLG",
            };

            InsertUpdateDetail(mdnDetail);
        }
        /// <summary>
        /// Adds a type "6" comment line with type "IL" and an empty text type, linked to
        /// nCommentFromLin.
        /// </summary>
        internal override void InsertShipmentLine(string orderId, string salesOrder, decimal nextSalesOrderLine, decimal nCommentFromLin, string nComment)
        {
            SysproMdnDetail mdnDetail = new SysproMdnDetail
            {
                DispatchNote = orderId,
                SalesOrder = "",
                SalesOrderLine = (decimal?)0,
                DispatchNoteLine = nextSalesOrderLine,
                NComment = nComment,
                NCommentFromLin = nCommentFromLin,
                LineType = "6",
                NCommentType = "IL",
                NCommentTextTyp = "",
                MUserDef = "SLG",
            };

            InsertUpdateDetail(mdnDetail);
        }

        internal override void UpdateLineShipDate(string orderId)
        {

        }

        /// <summary>
        /// Returns one untyped row per matching detail line, so a stock code that appears on two
        /// lines is returned twice. Lines with a blank stock code, such as comment lines, are left
        /// out by the StockCode &lt;&gt; '' filter.
        /// </summary>
        internal override List<object> LoadInvMasterBySalesOrder(string orderId)
        {
            List<object> data = new List<object>();
            string sql = "Select InvMaster.* from InvMaster inner join MdnDetail on InvMaster.StockCode = MdnDetail.MStockCode where MdnDetail.DispatchNote = @dispatchNote and InvMaster.StockCode <> ''";

            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                data = db.Query<object>(sql, new { dispatchNote = orderId }).ToList();
            }

            return data;
        }

        internal override decimal GetNextSalesOrderLine(string orderId)
        {
            decimal line;

            string sql = @"Select Top 1 DispatchNoteLine From MdnDetail Where DispatchNote = @dispatchNote Order by DispatchNoteLine Desc";
            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                line = db.ExecuteScalar<decimal>(sql, new { dispatchNote = orderId });
            }

            return line + 1;
        }

        /// <summary>
        /// Returns true when at least one non-invoiced line of the product class exists for the
        /// note.
        /// </summary>
        internal override bool IsFreightLineEvident(string orderId, string productClass)
        {
            int count;

            string sql = @"Select Count(*) From MdnDetail Where DispatchNote = @dispatchNote and NMscProductCls = @nMscProductCls and NMscInvCharge <> 'I'";
            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                count = db.ExecuteScalar<int>(sql, new { dispatchNote = orderId, nMscProductCls = productClass });
            }

            return (count > 0);
        }

        /// <summary>
        /// Removes the "SLG" lines for the note that match either condition. Every insert in this
        /// class sets SalesOrderLine to 0, so the second condition matches all of them, whatever
        /// nCommentFromLin is.
        /// </summary>
        internal override void PerformVoiding(string orderId, decimal nCommentFromLin)
        {
            string sql = @"Delete From MdnDetail Where MUserDef = 'SLG' and DispatchNote = @dispatchNote and (NCommentFromLin = @nCommentFromLin or SalesOrderLine = 0)";
            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                db.Execute(sql, new { dispatchNote = orderId, nCommentFromLin });
            }
        }

        /// <summary>
        /// Finds detail lines whose comment contains the tracking number, limited to the request's
        /// orders and to masters whose status is not '0'.
        /// </summary>
        internal override List<SysproVoid> GetVoids(ShipRequest shipRequest, string trackingNumber)
        {
            List<SysproVoid> data = new List<SysproVoid>();

            string sql = @"Select MdnMaster.DispatchNote as OrderId, MdnDetail.NCommentFromLin as NCommentFromLin, MdnMaster.DispatchNoteStatus as OrderStatus From MdnDetail inner join MdnMaster on MdnMaster.DispatchNote = MdnDetail.DispatchNote where MdnDetail.NComment like @trackingNumber and MdnMaster.DispatchNoteStatus <> '0'";

            List<string> orderIds = new List<string>();
            foreach (Order order in shipRequest.Orders)
            {
                orderIds.Add(order.OrderId);
            }
            // Dapper expands the list parameter into one parameter per order id inside the IN
            // clause.
            sql += " and MdnMaster.DispatchNote in @orderIds";

            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                data = db.Query<SysproVoid>(sql, new { trackingNumber = $"%{trackingNumber}%", orderIds }).ToList();
            }

            foreach (var item in data)
            {
                // Only status "7" sets IsUpdateStatus; every other status leaves it false.
                item.IsUpdateStatus = (item.OrderStatus == "7") ? true : false;
            }

            return data;
        }

        /// <summary>
        /// Deletes the "SLG" type "6" comment lines for the note but keeps any line whose text
        /// contains "Shipped together : ". The parameter is named salesOrder, but it carries the
        /// dispatch note.
        /// </summary>
        internal override void DeleteCommentsLine(string orderId)
        {
            string sql = @"Delete From MdnDetail Where MUserDef = 'SLG' and DispatchNote = @salesOrder and LineType = '6' and NComment not like '%Shipped together : %'";
            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                db.Execute(sql, new { salesOrder = orderId });
            }
        }

        /// <summary>
        /// Scales the stored value and cost of the first non-invoiced type "4" line by the given
        /// multipliers. It returns that line's number, or 0 without writing when there is no such
        /// line.
        /// </summary>
        internal override decimal? UpdateFreightLineFromEOD(string orderId, decimal freightChargeMultiplier, decimal freightCostMultiplier)
        {
            decimal dispatchNoteLine = GetDispatchNoteLineEOD(orderId);
            if (dispatchNoteLine == 0)
            {
                return 0;
            }

            SysproMdnDetail mdnDetail = new SysproMdnDetail();
            SysproMdnDetail stored;
            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                // The row is read again by its exact line number. If the row is missing, an empty
                // entity stands in, so both amounts become 0.
                stored = db.Query<SysproMdnDetail>("Select Top 1 NMscChargeValue, NMscChargeCost From MdnDetail Where DispatchNote = @dispatchNote and DispatchNoteLine = @dispatchNoteLine",
                    new { dispatchNote = orderId, dispatchNoteLine }).FirstOrDefault() ?? new SysproMdnDetail();
            }
            // For example, a stored value of 10 with a multiplier of 1.5 gives 15, and a null
            // stored value gives 0.
            mdnDetail.NMscChargeValue = (stored.NMscChargeValue ?? 0) *  freightChargeMultiplier;
            mdnDetail.NMscChargeCost = (stored.NMscChargeCost ?? 0) * freightCostMultiplier;

            string whereClause = $"DispatchNote = '{EscapeSqlValue(orderId)}' and LineType = '4' and NMscInvCharge <> 'I' and DispatchNoteLine = {dispatchNoteLine}";
            InsertUpdateDetail(mdnDetail, isUpdate: true, whereClause);

            return dispatchNoteLine;
        }

        /// <summary>
        /// Like GetDispatchNoteLine, but it filters on LineType '4' instead of a product class, and
        /// returns 0 when nothing matches.
        /// </summary>
        private decimal GetDispatchNoteLineEOD(string orderId)
        {
            decimal dispatchNoteLine;

            string sql = @"Select  Top 1 DispatchNoteLine From MdnDetail Where DispatchNote = @dispatchNote and LineType = '4' and NMscInvCharge <> 'I'";
            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                dispatchNoteLine = db.ExecuteScalar<decimal>(sql, new { dispatchNote = orderId });
            }

            return dispatchNoteLine;
        }

        /// <summary>
        /// Takes the line number and the comment-from line from the shared ResultVariables values,
        /// so these must be set before the call. It leaves SalesOrder unset and always returns 1.
        /// </summary>
        internal override int InsertEODCommentsLine(string orderId, string nComment)
        {
            SysproMdnDetail mdnComments = new SysproMdnDetail
            {
                DispatchNote = orderId,
                DispatchNoteLine = ResultVariables.NextSalesOrderLine,
                SalesOrderLine = (decimal?)0,
                LineType = "6",
                NComment = nComment,
                NCommentFromLin = ResultVariables.NCommentFromLin,
                NCommentType = "IL",
                NCommentTextTyp = "",
                MUserDef = "SLG"
            };
            InsertUpdateDetail(mdnComments);

            return 1;
        }
    }
}
