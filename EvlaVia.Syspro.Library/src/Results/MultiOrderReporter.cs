using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Repository;
using System;
using ConfigEnums = EvlaVia.Common.Enums;

namespace EvlaVia.Syspro.Library.Results
{
    class MultiOrderReporter
    {
        private DetailRepositoryDapper detailRepositoryDapper;
        internal void InsertMultiOrderMessages(Order order, ShipRequest shipRequest, DetailRepositoryDapper detailRepositoryDapper)
        {
            if (!shipRequest.IsMultiOrder || shipRequest.IsBulkShipment) return;

            this.detailRepositoryDapper = detailRepositoryDapper;
            LogHelper.LogMessage($"----------------------- Insert Multi Order Messages for Order [{order.OrderId}] Started --------------------------" + Environment.NewLine);
            string comment = "Shipped together : ";

            foreach (var item in shipRequest.Orders)
            {
                comment += item.OrderId.TrimStart("0".ToCharArray()) + "/";
            }
            comment = comment.TrimEnd("/".ToCharArray());

            int maxChars = 45;
            if (Config.ERP.Syspro.Version == ConfigEnums.SysproVersions.Seven ||
                Config.ERP.Syspro.Version == ConfigEnums.SysproVersions.Eight) maxChars = 100;

            var cmets = TextHelper.SplitIntoMultipleLines(comment, maxChars);

            foreach (var item in cmets)
            {
                InsertMultiOrderMessage(order, item);
            }

            LogHelper.LogMessage($"----------------------- Insert Multi Order Messages for Order [{order.OrderId}] Started --------------------------" + Environment.NewLine);

        }
        private void InsertMultiOrderMessage(Order order, string nComment)
        {
            string lineType = "6";
            LogHelper.LogMessage("Multi Order Message with following parameters" +
                $"OrderId: {order.OrderId}, SalesOrder: {order.SalesOrder}, ResultVariables.NextSalesOrderLine: {ResultVariables.NextSalesOrderLine}, lineType: {lineType}, nComment: {nComment}, NCommentFromLin: {ResultVariables.NCommentFromLin}" + Environment.NewLine);

            detailRepositoryDapper.InsertMultiOrderMessageLine(order.OrderId,
                order.SalesOrder,
                ResultVariables.NextSalesOrderLine,
                lineType,
                nComment,
                ResultVariables.NCommentFromLin);

            ResultVariables.NextSalesOrderLine++;
        }
    }

}
