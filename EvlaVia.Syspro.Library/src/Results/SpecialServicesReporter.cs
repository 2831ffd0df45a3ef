/*
 * Builds one special-services comment for a shipped order and stores it as sales-order comment
 * lines. Report stores the shipment result and detail repository that the private methods read, so
 * it must run first. Each notice is gated by a SYSPRO order-type setting, and most also need a
 * matching shipment condition such as COD parcels or the freight pay terms. The comment is split
 * into lines using ResultVariables.MaxChars. Each line is inserted at
 * ResultVariables.NextSalesOrderLine, and that shared counter is advanced so later lines do not
 * reuse a line number.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Repository;
using System;
using System.Linq;
using ShipEnums = EvlaVia.Common.Enums;

namespace EvlaVia.Syspro.Library.Results
{
    internal class SpecialServicesReporter
    {
        private ShipResult shipResult;
        private DetailRepositoryDapper detailRepositoryDapper;

        internal void Report(Order order, ShipResult shipResult, DetailRepositoryDapper detailRepositoryDapper)
        {
            this.shipResult = shipResult;
            this.detailRepositoryDapper = detailRepositoryDapper;
            InsertSpecialServicesComments(order);
        }

        private void InsertSpecialServicesComments(Order order)
        {
            var specialServiceComment = string.Empty;
            var freeFreightOrderNoticeValue = shipResult.ShipmentInformation.IsFreeFreight;
            var insertSignatureRequired = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertSignatureRequired;
            var insertCODNotice = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertCODNotice;
            var insertNoInsuranceNotice = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertNoInsuranceNotice;
            // The pay-terms conditions compare against different enum names, so at most one of the
            // prepaid, collect and third-party notices can be true.
            var insertFreeFreightNotice = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertFreeFreightNotice && freeFreightOrderNoticeValue;
            var insertPrepaidNotice = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertPrepaidNotice && shipResult.ShipmentInformation.FreightPayTerms == ShipEnums.FreightPayTerms.Sender.ToString();
            var insertCollectNotice = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertCollectNotice && shipResult.ShipmentInformation.FreightPayTerms == ShipEnums.FreightPayTerms.Recipient.ToString();
            var insertThirdPartyNotice = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertThirdPartyNotice && shipResult.ShipmentInformation.FreightPayTerms == ShipEnums.FreightPayTerms.ThirdParty.ToString();
            LogHelper.LogMessage($"-------- Insert Special Services Comments Started For OrderId {order.OrderId} ----------" + Environment.NewLine +
                $"InsertNoInsuranceNotice : {insertNoInsuranceNotice}" + Environment.NewLine +
                $"InsertCODNotice : {insertCODNotice}" + Environment.NewLine +
                $"InsertCollectNotice : {insertCollectNotice}" + Environment.NewLine +
                $"InsertPrepaidNotice : {insertPrepaidNotice}" + Environment.NewLine +
                $"InsertFreeFreightNotice : {insertFreeFreightNotice}" + Environment.NewLine +
                $"InsertThirdPartyNotice : {insertThirdPartyNotice}" + Environment.NewLine, "", "InsertSpecialServicesComments");
            // Returns early when every setting-based notice is off. The signature flag here
            // reflects only the setting, so the method can still end with an empty comment if the
            // shipment has no signature option.
            if (!(insertSignatureRequired || insertNoInsuranceNotice || insertCODNotice
                || insertCollectNotice || insertPrepaidNotice || insertPrepaidNotice || insertFreeFreightNotice
                || insertThirdPartyNotice))
            {
                LogHelper.LogMessage($"No Special Services Comments", "", "InsertSpecialServicesComments");
                return;
            }

            if (insertNoInsuranceNotice)
            {
                // The notice is added only when no parcel carries carrier declared value.
                var countInsured = shipResult.Parcels.Count(p => p.IsCarrierDV);
                if (countInsured < 1)
                {
                    specialServiceComment += $"No Shipping Insurance Added, ";
                }

            }

            if (insertCODNotice)
            {
                var countCODParcel = shipResult.Parcels.Count(p => p.IsCod);
                if (countCODParcel > 0)
                {
                    // Two COD parcels of 12.5 and 7.25 give "COD 19.75". A zero or null total
                    // leaves "COD ", which Trim turns into "COD".
                    var codAmountTotal = shipResult.Parcels.Sum(p => p.CodAmount);
                    var specialServiceCommentForPackageCOD = $"COD {(codAmountTotal != null && codAmountTotal > 0 ? ((double)codAmountTotal).ToString("N2") : "")}";
                    specialServiceComment += specialServiceCommentForPackageCOD.Trim() + ", ";
                }
            }

            if (insertCollectNotice)
            {
                var freightPayAccount = shipResult.ShipmentInformation.FreightPayAccount;
                specialServiceComment += $"Freight Collect - {freightPayAccount}, ";
            }

            if (insertPrepaidNotice)
            {
                specialServiceComment += "Prepaid Shipment, ";
            }
            // Both the setting and the shipment's signature delivery confirmation must be on.
            if (insertSignatureRequired)
            {
                if (shipResult.ShipmentInformation.IsDelConfirmSig)
                {
                    specialServiceComment += "Signature Required, ";
                }
            }

            // Placed before the third-party text so that the unseparated third-party entry is
            // always last.
            specialServiceComment += GetFreeFreightComment(insertFreeFreightNotice);

            if (insertThirdPartyNotice)
            {
                var freightPayAccount = shipResult.ShipmentInformation.FreightPayAccount;
                specialServiceComment += $"3RD Party - {freightPayAccount}";
            }

            // Removes the trailing ", " left by the last notice: "Prepaid Shipment, " becomes
            // "Prepaid Shipment," and then "Prepaid Shipment".
            specialServiceComment = specialServiceComment.Trim();
            specialServiceComment = specialServiceComment.Trim(",".ToCharArray());
            LogHelper.LogMessage($"Special Service Comments are as follow : {Environment.NewLine}" + specialServiceComment, "", "InsertSpecialServicesComments");

            // TextHelper splits the comment against ResultVariables.MaxChars, and each resulting
            // piece becomes its own comment line.
            var remainingCommentList = TextHelper.SplitIntoMultipleLines(specialServiceComment, ResultVariables.MaxChars);
            foreach (var line in remainingCommentList)
            {
                LogHelper.LogMessage($"Insert Special Services Comments Line OrderId: {order.OrderId}, Sales Order: {order.SalesOrder}, CommentLine: {line}, NextSalesOrderLine: {ResultVariables.NextSalesOrderLine}, ResultVariables.NCommentFromLin: {ResultVariables.NCommentFromLin}", "", "InsertSpecialServicesComments");
                // Every line receives the same NCommentFromLin value, and only the sales-order
                // line number changes between lines.
                detailRepositoryDapper.InsertSpecialServicesComments(order.OrderId, order.SalesOrder, line, ResultVariables.NextSalesOrderLine, ResultVariables.NCommentFromLin);
                // Advancing the shared counter after each insert gives consecutive lines
                // consecutive numbers and leaves the next free number for later writers.
                ResultVariables.NextSalesOrderLine = ResultVariables.NextSalesOrderLine + 1;
            }

        }

        private String GetFreeFreightComment(bool isFreeFreightNotice)
        {
            // Collect and third-party shipments never get the free-freight text, even when the
            // free-freight notice is enabled.
            if (shipResult.ShipmentInformation.FreightPayTerms == ShipEnums.FreightPayTerms.Recipient.ToString())
            {
                return string.Empty;
            }
            if (shipResult.ShipmentInformation.FreightPayTerms == ShipEnums.FreightPayTerms.ThirdParty.ToString())
            {
                return string.Empty;
            }
            if (!isFreeFreightNotice)
            {
                return string.Empty;
            }

            // The trailing separator matches the other entries and is trimmed off if this is the
            // last one.
            return "Free Freight, ";
        }
    }
}
