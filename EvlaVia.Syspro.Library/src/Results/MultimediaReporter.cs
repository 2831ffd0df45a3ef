/*
 * Records shipment tracking links against SYSPRO sales orders as numbered multimedia entries.
 * Report picks the links: one per parcel for a FedEx cross-border consolidation, otherwise the
 * single shipment tracking URL. Each link goes through UpdateMultimediaTracking. That method skips
 * the order if it is unknown to the master repository, if the carrier has no prefix, or if it is
 * EXP with a blank link. Otherwise it numbers the link after the existing entries for that carrier
 * prefix and writes a control row and then a multimedia row.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Repository;
using System;
using System.Collections.Generic;

namespace EvlaVia.Syspro.Library.Results
{
    internal class MultimediaReporter
    {
        /// <summary>
        /// Set by Report so the private helpers can use the current shipment and repository without
        /// extra parameters.
        /// </summary>
        private ShipResult shipResult;
        private MasterRepositoryDapper masterRepositoryDapper;
        /// <summary>
        /// Overwritten on each UpdateMultimediaTracking call, so it only holds the prefix of the
        /// carrier handled last.
        /// </summary>
        private string objTypePrefix = string.Empty;
        internal void Report(ShipRequest shipRequest, ShipResult shipResult, MasterRepositoryDapper masterRepositoryDapper, AdmMultimediaCtrlRepositoryDapper admMultimediaCtrlRepositoryDapper, AdmMultimediaRepositoryDapper admMultimediaRepositoryDapper, Order order, string carrier)
        {
            this.shipResult = shipResult;
            this.masterRepositoryDapper = masterRepositoryDapper;

            if (shipRequest.IsFedExCrossBorderConsolidation)
            {
                // Each parcel's link goes through the full count-and-insert path separately.
                foreach (var parcel in shipResult.Parcels)
                {
                    var trackingUrl = ShipmentTracker.GetTrackingURL(carrier, parcel.TrackingNumber, "");
                    UpdateMultimediaTracking(admMultimediaCtrlRepositoryDapper, admMultimediaRepositoryDapper, order, carrier, trackingUrl);
                }
            }
            else
            {
                var hyperLink = shipResult.ShipmentInformation.TrackingUrl;
                UpdateMultimediaTracking(admMultimediaCtrlRepositoryDapper, admMultimediaRepositoryDapper, order, carrier, hyperLink);
            }
        }

        private void UpdateMultimediaTracking(AdmMultimediaCtrlRepositoryDapper admMultimediaCtrlRepositoryDapper, AdmMultimediaRepositoryDapper admMultimediaRepositoryDapper, Order order, string carrier, string hyperLink)
        {
            LogHelper.LogMessage("------------------- Update Multimedia Tracking --------------------" + Environment.NewLine, "", "UpdateMultimediaTracking");

            // A zero count means the order is not in the SYSPRO master table, so nothing is
            // written for it.
            var sysproOrderCount = masterRepositoryDapper.GetCountByOrderId(order.OrderId);
            if (sysproOrderCount == 0)
            {
                LogHelper.LogMessage($"It's not SYSPRO Order" + Environment.NewLine, "", "UpdateMultimediaTracking");
                return;
            }
            objTypePrefix = GetCarrierNamePrefix(carrier);

            // This check comes before the prefix check because EXP does have a prefix ("D"), so
            // only a blank link stops it here.
            if (carrier == Carriers.EXP.ToString() && string.IsNullOrWhiteSpace(hyperLink))
            {
                LogHelper.LogMessage($"SpeeDee Portal: no tracking web address, so no SYSPRO tracking row for order {order.SalesOrder}." + Environment.NewLine, "", "UpdateMultimediaTracking");
                return;
            }

            if (String.IsNullOrWhiteSpace(objTypePrefix))
            {
                LogHelper.LogMessage($"Unknown Carrier" + Environment.NewLine, "", "UpdateMultimediaTracking");
                return;
            }
            var objTypePrefixList = new List<string>();
            // Builds the candidate object types prefix01 through prefix99, for example "U01" to
            // "U99" for UPS.
            for (int i = 1; i <= 99; i++)
            {
                objTypePrefixList.Add($"{objTypePrefix}{i.ToString().PadLeft(2, '0')}");
            }

            var count = admMultimediaRepositoryDapper.GetCountByOrderId(order.SalesOrder, objTypePrefixList);
            // 99 entries already use every two-digit slot, so no further number can be issued.
            if (count > 98)
            {
                LogHelper.LogMessage($"Order has been shipped more than 98 times." + Environment.NewLine, "", "UpdateMultimediaTracking");
                return;
            }
            count = count + 1;
            // With prefix "U" and 3 existing entries, the count becomes 4 and the object type is
            // "U04".
            var objType = $"{objTypePrefix}{count.ToString().PadLeft(2, '0')}";

            // The control row for the new object type is written before the multimedia row that
            // refers to it.
            admMultimediaCtrlRepositoryDapper.Insert(objType, $"Track Shipment {count} of Order", 21, "");
            LogHelper.LogMessage($"MultimediaFlag : ORD, SalesOrder : {order.SalesOrder}, ObjectType : {objType}, HyperLink : {hyperLink}", "", "UpdateMultimediaTracking");

            admMultimediaRepositoryDapper.Insert("ORD", order.SalesOrder, objType, hyperLink);
        }

        // Returns the SYSPRO prefix for multimedia tracking object types, which are numbered per order record.
        public string GetCarrierNamePrefix(string carrier)
        {
            // Carrier names are compared with exact, case-sensitive string equality, and each
            // carrier name matches at most one branch. An unmatched carrier returns an empty
            // prefix, which the caller treats as an unknown carrier.
            string uniqueIDPrefix = "";

            if (carrier == Carriers.UPS.ToString())
                uniqueIDPrefix = "U";

            if (carrier == Carriers.FDE.ToString() || carrier == Carriers.FDXG.ToString() || carrier == Carriers.FDXI.ToString())
                uniqueIDPrefix = "L";

            if (carrier == Carriers.FDXE.ToString())
                uniqueIDPrefix = "F";

            if (carrier == Carriers.USPS.ToString())
                uniqueIDPrefix = "S";

            if (carrier == Carriers.UPSM.ToString())
                uniqueIDPrefix = "E";

            if (carrier == Carriers.CAD.ToString() || carrier == Carriers.CAI.ToString())
                uniqueIDPrefix = "P";

            if (carrier == Carriers.EXP.ToString())
                uniqueIDPrefix = "D";

            return uniqueIDPrefix;
        }
    }
}
