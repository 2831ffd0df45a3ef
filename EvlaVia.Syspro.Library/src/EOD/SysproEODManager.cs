/*
 * Rebuilds an order's end-of-day comment and freight lines through a detail repository chosen from
 * the configured Syspro mode. The constructor picks SorDetailRepository for Delivery mode and
 * MdnDetailRepository otherwise. UpdateProcess then deletes the order's comment lines, reads the
 * next line number, updates the freight line, and inserts a header comment followed by a detail
 * comment. It keeps the next line number and the freight line's NCommentFromLin in the static
 * ResultVariables, adding one to the line number after each insert.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Repository;
using EvlaVia.Syspro.Library.Repository.Delivery;
using EvlaVia.Syspro.Library.Repository.Dispatch;
using EvlaVia.Syspro.Library.Results;
using System;

namespace EvlaVia.Syspro.Library.EOD
{
    public class SysproEODManager
    {
        #region repositories

        private readonly DetailRepositoryDapper detailRepositoryDapper = null;

        #endregion repositories

        public SysproEODManager()
        {
            // Mode is read only here, so an instance keeps its repository even if the
            // configuration changes later.
            if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery)
            {
                detailRepositoryDapper = new SorDetailRepository();
            }
            else
            {
                // Every mode other than Delivery, Dispatch included, uses the MDN repository.
                detailRepositoryDapper = new MdnDetailRepository();
            }
        }

        /// <summary>
        /// Logic for End Of Day.
        /// </summary>
        public void UpdateProcess(string orderId, decimal freightChargeMultiplier, decimal freightCostMultiplier, string ltlHeadMessage, string ltlDetailMessage, string payTypeMessage)
        {
            int resultInsert = 0;
            try
            {
                LogHelper.SLCLogMessage($"Deleting all comments lines for Order : {orderId}");
                // The comment lines are deleted before the next line number is read and before the
                // two inserts below.
                detailRepositoryDapper.DeleteCommentsLine(orderId);

                ResultVariables.NextSalesOrderLine = detailRepositoryDapper.GetNextSalesOrderLine(orderId);

                LogHelper.SLCLogMessage($"Update Freight Line for Order : {orderId}");
                // If the freight update returns null, NCommentFromLin is stored as 0.
                ResultVariables.NCommentFromLin = detailRepositoryDapper.UpdateFreightLineFromEOD(orderId, freightChargeMultiplier, freightCostMultiplier) ?? 0;
                LogHelper.SLCLogMessage($"NextSalesOrderLine : {ResultVariables.NextSalesOrderLine}, NCommentFromLin : {ResultVariables.NCommentFromLin}");

                LogHelper.SLCLogMessage($"orderId : {orderId}, ltlHeadMessage : {ltlHeadMessage}");
                resultInsert = detailRepositoryDapper.InsertEODCommentsLine(orderId, ltlHeadMessage);
                LogHelper.SLCLogMessage("Header Message Result : " + resultInsert);

                // The counter rises once after each insert: starting at 5, it reads 6 before the
                // detail insert and 7 when the method ends.
                ResultVariables.NextSalesOrderLine = ResultVariables.NextSalesOrderLine + 1;

                LogHelper.SLCLogMessage($"orderId : {orderId}, ltlDetailMessage : {ltlDetailMessage}");
                LogHelper.SLCLogMessage($"NextSalesOrderLine : {ResultVariables.NextSalesOrderLine}, NCommentFromLin : {ResultVariables.NCommentFromLin}");

                resultInsert = detailRepositoryDapper.InsertEODCommentsLine(orderId, ltlDetailMessage);
                LogHelper.SLCLogMessage("Detail Message Result : " + resultInsert);
                ResultVariables.NextSalesOrderLine = ResultVariables.NextSalesOrderLine + 1;
            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("UpdateProcess'Exception for Order : " + orderId + ex.ToString());
                // Rethrows after logging and keeps the original stack trace, so the caller still
                // sees the failure.
                throw;
            }
        }
    }
}
