/*
 * Reports a finished shipment back to Syteline Cloud by posting change requests through
 * SytelineCloudHelper to the SLShipments, SLShipmentPackages and SLCoShips collections. Report
 * stores the ship request and ship result in fields, and the private methods read those fields, so
 * they work only after Report has set them. In Pick mode an existing shipment keyed by the order
 * id is updated, then each package weight, then co-ship lines are built from pick list rows. In
 * Pack mode a new shipment is inserted, its server-assigned id is read from the response, and one
 * co-ship line is posted per order detail. Each post logs a failed call or an unsuccessful
 * response and returns without throwing, while any exception ends the whole report inside Report's
 * catch.
 */
using Newtonsoft.Json;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models.Update;
using EvlaVia.Syteline.Library.Repository.CO;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pack;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Syteline.Library.API.Results
{
    public class PickPackShipResultsReporter
    {
        /// <summary>
        /// Created once per reporter instance and reused for every post made by the methods below.
        /// </summary>
        private SytelineCloudHelper sytelineCloudHelper = new SytelineCloudHelper();
        private FreightChargeReporter freightChargeReporter = new FreightChargeReporter();
        private PackDetailRepositoryDapper packDetailRepositoryDapper = new PackDetailRepositoryDapper();

        /// <summary>
        /// Overwritten at the start of each Report call and read by the private helpers, so an
        /// instance holds the request and result of its most recent report only.
        /// </summary>
        private ShipResult shipResult;
        private ShipRequest shipRequest;

        /// <summary>
        /// Entry point: the configured PickPackShip mode decides which sequence of posts runs, and
        /// a mode other than Pick or Pack posts nothing. Any exception, for example from a failed
        /// parse or a null value, is caught and logged here, so later steps of the same report are
        /// skipped and the caller sees no error.
        /// </summary>
        internal void Report(Order order, ShipRequest shipRequest, ShipResult shipResult)
        {
            try
            {
                LogHelper.LogMessage("-- Reporting PickPackShip Shipment details to Syteline Cloud --", "", "Report");
                this.shipResult = shipResult;
                this.shipRequest = shipRequest;

                if (Config.ERP.Syteline.PickPackShip == Common.Enums.SytelinePickPackShip.Pick)
                {
                    // These three steps run in sequence but do not depend on each other's success,
                    // because each logs and returns on a failed post; in Pick mode order.OrderId
                    // is used as the Syteline shipment id.
                    UpdateShipment(order);
                    UpdatePackagesWeight();
                    InsertCoShipLines(order);
                }
                else if (Config.ERP.Syteline.PickPackShip == Common.Enums.SytelinePickPackShip.Pack)
                {
                    // Zero is the failure value from InsertShipment: a missing CO record, a failed
                    // post, or a response without a ShipmentId all return 0 and stop the report
                    // here.
                    decimal shipmentId = InsertShipment(order);
                    if (shipmentId == 0)
                    {
                        LogHelper.LogMessage("Shipment was not inserted; CoShip lines were not posted.", "", "Report");
                        return;
                    }
                    // When set, the new shipment id is attached to every co-ship line; otherwise
                    // the lines are posted without a ShipmentId.
                    bool isUpdateCoShip = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUpdateCoShip_PickPackShip;
                    InsertCoShipLines(order, isUpdateCoShip, shipmentId.ToString());
                }
            }
            catch (Exception ex) { LogHelper.LogMessage("Error in PickPackShipResultsReporter: " + ex.ToString(), "", "Report"); }
        }

        private void UpdateShipment(Order order)
        {
            RequestModel change = new RequestModel();
            // Action 2 is used in this class for updates and Action 1 for inserts; the ShipmentId
            // key is sent with Modified = false, as the other key properties here are, while
            // Status "S" is sent as a changed value.
            Change shipmentsChange = new Change()
            {
                Action = 2,
                UpdateLocking = 1,
                Properties = new List<Property>()
                {
                    new Property() { Name = "ShipmentId", Value = order.OrderId, Modified = false },
                    new Property() { Name = "Status", Value = "S" }
                }
            };

            // Parcel and load fields are added only under the IsInsertUpdateShipment switch, and
            // each inner flag adds one property; ProNumber and TrackingNumber both take the master
            // tracking number.
            if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertUpdateShipment)
            {
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsProNumber)
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "ProNumber", Value = shipResult.ShipmentInformation.MasterTrackingNumber });
                }
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsTrackingNumber)
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "TrackingNumber", Value = shipResult.ShipmentInformation.MasterTrackingNumber });
                }
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsTrackingUrl)
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "TrackingURL", Value = shipResult.ShipmentInformation.TrackingUrl });
                }
                // The ship date is sent only if its flag is set and the result's text parses as a
                // date; an unparseable value is left out without any log, and a parsed one is
                // reformatted as yyyy/MM/dd HH:mm:ss with a 24-hour clock.
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsShipDate && DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out DateTime shipDate))
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "ShipDate", Value = shipDate.ToString("yyyy/MM/dd HH:mm:ss") });
                }
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsQtyPackages)
                {
                    // The package count comes from the result's parcels, so three returned parcels
                    // send "3".
                    shipmentsChange.Properties.Add(new Property() { Name = "QtyPackages", Value = string.Format("{0}", shipResult.Parcels.Count) });
                }
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsWeight)
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "Weight", Value = string.Format("{0}", shipResult.ShipmentInformation.ShipActualWeight) });
                }
            }

            change.Changes = new List<Change>() { shipmentsChange };

            // API Call
            var response = sytelineCloudHelper.Post("SLShipments", change);
            // Two checks are needed: IsSucceeded covers the HTTP call itself, and the deserialized
            // body's Success flag covers whether Syteline accepted the change.
            if (!response.IsSucceeded)
            {
                LogHelper.LogMessage("UpdateShipment: API Call Failed", "", "UpdateShipment");
                return;
            }

            // A body that deserializes to null is treated the same as Success being false.
            var responseModel = JsonConvert.DeserializeObject<ResponseModel>(response.Message.ToString());
            if (responseModel == null || !responseModel.Success)
            {
                LogHelper.LogMessage("UpdateShipment Failed", "", "UpdateShipment");
                return;
            }
            LogHelper.LogMessage("Shipment has been updated.", "", "UpdateShipment");
        }

        /// <summary>
        /// Returns the new Syteline shipment id, or 0 on any failure, which Report uses to decide
        /// whether co-ship lines are posted.
        /// </summary>
        private decimal InsertShipment(Order order)
        {
            CustomerOrderRepositoryDapper customerOrderRepositoryDapper = new CustomerOrderRepositoryDapper();
            // The CO is looked up by the sales order number, and its customer number and sequence
            // are copied onto the new shipment.
            var coRecord = customerOrderRepositoryDapper.GetCOByOrderId(order.SalesOrder);
            if (coRecord == null)
            {
                LogHelper.LogMessage("CO record not found for " + order.SalesOrder, "", "InsertShipment");
                return 0;
            }
            decimal shipmentId = 0;
            string custNum = coRecord.cust_num;
            string custSeq = coRecord.cust_seq.ToString();
            // GetFreightCost feeds COLFreightCharges and GetFreightCharges feeds
            // PPDFreightCharges; both results are cast to decimal and sent with default ToString
            // formatting.
            decimal coFreightCharges = (decimal)freightChargeReporter.GetFreightCost(order, shipRequest);
            decimal pppCostCharges = (decimal)freightChargeReporter.GetFreightCharges(order, shipRequest);

            RequestModel change = new RequestModel();
            // ShipmentId is sent empty because the server assigns it on insert. CarrierCode is the
            // first letter of the carrier, upper-cased, so "abc" sends "A"; an empty carrier
            // string makes Substring throw, which Report's catch logs. CODAmount is also marked
            // IsNull.
            Change shipmentsChange = new Change()
            {
                Action = 1,
                UpdateLocking = 1,
                Properties = new List<Property>()
                {
                    new Property() { Name = "ShipmentId", Value = "", Modified = false },
                    new Property() { Name = "Status", Value = "S" },

                    new Property() { Name = "CustNum", Value = custNum },
                    new Property() { Name = "CustSeq", Value = custSeq },
                    new Property() { Name = "COLFreightCharges", Value = coFreightCharges.ToString() },   // @COLFreightCharges
                    new Property() { Name = "PPDFreightCharges", Value = pppCostCharges.ToString() }, // @PPDFreightCharges
                    new Property() { Name = "Whse", Value = order.WarehouseCode },                           // @Whse
                    new Property() { Name = "WeightUM", Value = shipResult.ShipmentInformation.ShipmentWeightUom },                         // @WeightUM
                    new Property() { Name = "ShipCode", Value = shipRequest.ParentOrder.ShipViaCode },                             // @ShipCode

                    new Property() { Name = "CarrierCode", Value = shipRequest.Carrier.Substring(0, 1).ToUpper() },
                    new Property() { Name = "CODAmount", Value = string.Format("{0}", shipResult.ShipmentInformation.CODAmount), IsNull = true },
                    new Property() { Name = "SpecialInst1", Value = shipResult.ShipmentInformation.SpecialInstructionsForShipment },
                    new Property() { Name = "SpecialInst2", Value = shipResult.ShipmentInformation.SpecialInstructionsForDelivery }
                }
            };

            // Same optional parcel and load properties, with the same flags and formats, as in
            // UpdateShipment.
            if  (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertUpdateShipment)
            {
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsProNumber)
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "ProNumber", Value = shipResult.ShipmentInformation.MasterTrackingNumber });
                }
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsTrackingNumber)
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "TrackingNumber", Value = shipResult.ShipmentInformation.MasterTrackingNumber });
                }
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsTrackingUrl)
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "TrackingURL", Value = shipResult.ShipmentInformation.TrackingUrl });
                }
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsShipDate && DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out DateTime shipDate))
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "ShipDate", Value = shipDate.ToString("yyyy/MM/dd HH:mm:ss") });
                }
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsQtyPackages)
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "QtyPackages", Value = string.Format("{0}", shipResult.Parcels.Count) });
                }
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsWeight)
                {
                    shipmentsChange.Properties.Add(new Property() { Name = "Weight", Value = string.Format("{0}", shipResult.ShipmentInformation.ShipActualWeight) });
                }
            }

            change.Changes = new List<Change>() { shipmentsChange };

            // API Call
            var response = sytelineCloudHelper.Post("SLShipments", change);
            if (!response.IsSucceeded)
            {
                LogHelper.LogMessage("InsertShipment: API Call Failed", "", "InsertShipment");
                return 0;
            }

            var responseModel = JsonConvert.DeserializeObject<ResponseModel>(response.Message.ToString());
            if (responseModel == null || !responseModel.Success)
            {
                LogHelper.LogMessage("InsertShipment Failed", "", "InsertShipment");
                return 0;
            }
            LogHelper.LogMessage("Shipment has been inserted.", "", "InsertShipment");

            // The new id is read from the ShipmentId property of the first refresh item; if either
            // is absent the insert still succeeded but 0 is returned, so Report skips the co-ship
            // lines. A non-numeric value makes decimal.Parse throw.
            var refreshItem = responseModel.RefreshItems.FirstOrDefault();
            if (refreshItem != null)
            {
                var refreshProp = refreshItem.Properties.FirstOrDefault(p => p.Name == "ShipmentId");
                if (refreshProp != null)
                {
                    shipmentId = decimal.Parse(refreshProp.Value);
                }
            }
            return shipmentId;
        }

        /// <summary>
        /// Sets ShipmentId on the co-ship row keyed by CoNum, and does nothing for an id of 0.
        /// </summary>
        private void UpdateCoShip(Order order, decimal shipmentId)
        {
            if (shipmentId == 0)
                return;

            RequestModel change = new RequestModel();
            Change shipmentsChange = new Change()
            {
                Action = 2,
                UpdateLocking = 1,
                Properties = new List<Property>()
                {
                    new Property() { Name = "ShipmentId", Value = shipmentId.ToString() },
                    new Property() { Name = "CoNum", Value = order.SalesOrder, Modified = false }
                }
            };

            change.Changes = new List<Change>() { shipmentsChange };

            // API Call
            var response = sytelineCloudHelper.Post("SLCoShips", change);
            if (!response.IsSucceeded)
            {
                LogHelper.LogMessage("PICK.UpdateCoShip: API Call Failed", "", "UpdateCoShip");
                return;
            }

            var responseModel = JsonConvert.DeserializeObject<ResponseModel>(response.Message.ToString());
            if (responseModel == null || !responseModel.Success)
            {
                LogHelper.LogMessage("PICK.UpdateCoShip Failed", "", "UpdateCoShip");
                return;
            }
            LogHelper.LogMessage("UpdateCoShip: CoShip for PICK has been updated.", "", "UpdateCoShip");
        }

        private void UpdatePackagesWeight()
        {
            // Request and result parcels are paired by index, so weights are updated only when
            // both lists have the same length; a mismatch skips every package without logging.
            if (shipResult.Parcels.Count != shipRequest.Parcels.Count)
            {
                return;
            }

            for (int i = 0; i < shipResult.Parcels.Count; i++)
            {
                // The weight and ERP keys come from the request parcel, not the result parcel at
                // the same index.
                var parcel = shipRequest.Parcels[i];
                UpdatePackageWeight(parcel);
            }
        }

        /// <summary>
        /// Posts one update per package, keyed by its ERP shipment and package ids; a parcel whose
        /// ParActualWeight has no value makes .Value throw, which ends the report in Report's
        /// catch.
        /// </summary>
        private void UpdatePackageWeight(Parcel parcel)
        {
            RequestModel change = new RequestModel();
            Change shipmentsChange = new Change()
            {
                Action = 2,
                UpdateLocking = 1,
                Properties = new List<Property>()
                {
                    new Property() { Name = "ShipmentId", Value = parcel.ERPShipmentId, Modified = false },
                    new Property() { Name = "PackageId", Value = parcel.ERPPackageId, Modified = false },
                    new Property() { Name = "Weight", Value = parcel.ParActualWeight.Value.ToString() }
                }
            };

            change.Changes = new List<Change>() { shipmentsChange };

            // API Call
            var response = sytelineCloudHelper.Post("SLShipmentPackages", change);
            if (!response.IsSucceeded)
            {
                LogHelper.LogMessage("UpdatePackageWeight: API Call Failed", "", "UpdatePackageWeight");
                return;
            }

            var responseModel = JsonConvert.DeserializeObject<ResponseModel>(response.Message.ToString());
            if (responseModel == null || !responseModel.Success)
            {
                LogHelper.LogMessage("UpdatePackageWeight Failed", "", "UpdatePackageWeight");
                return;
            }
            LogHelper.LogMessage("UpdatePackageWeight: ShipmentPackage for PACK has been updated.", "", "UpdatePackageWeight");
        }

        /// <summary>
        /// The mode is checked again here; isUpdateCoShip and shipmentId matter only for Pack,
        /// since the Pick branch always passes order.OrderId as the shipment id.
        /// </summary>
        private void InsertCoShipLines(Order order, Boolean isUpdateCoShip = false, string shipmentId = null)
        {
            if (Config.ERP.Syteline.PickPackShip == Common.Enums.SytelinePickPackShip.Pack)
            {
                // Pack posts one co-ship line per order detail, using its ship quantity as shipped
                // and its order quantity as invoiced.
                foreach (var detail in order.OrderDetails)
                {
                    if (isUpdateCoShip)
                    {
                        InsertCoShipline(order.SalesOrder, detail.ShipQty, detail.OrderQty, detail.LineNumber, shipResult.ShipmentInformation.ShipDate, shipmentId);
                    }
                    else
                    {
                        InsertCoShipline(order.SalesOrder, detail.ShipQty, detail.OrderQty, detail.LineNumber, shipResult.ShipmentInformation.ShipDate);
                    }
                }
            }
            else if (Config.ERP.Syteline.PickPackShip == Common.Enums.SytelinePickPackShip.Pick)
            {
                // This empty list is replaced on the next lines by the repository result.
                var pickListCoItems = new List<dynamic>();

                // Pick uses the pick list references and CO items stored for this shipment id
                // rather than the order's own detail lines.
                var pickListRefList = packDetailRepositoryDapper.GetPickListRefByShipmentId(order.OrderId);
                pickListCoItems = packDetailRepositoryDapper.LoadCoItemsByshipmentId(order.OrderId);

                foreach (dynamic pickListRef in pickListRefList)
                {
                    // A reference is matched to a CO item when ref_num equals co_num and
                    // ref_line_suf equals co_line; the first match is taken, and references with
                    // no match post nothing.
                    var co_line = pickListCoItems.FirstOrDefault(p => p.co_num == pickListRef.ref_num && p.co_line == pickListRef.ref_line_suf);
                    if (co_line != null)
                    {
                        // The picked quantity is sent as shipped and the CO item's ordered
                        // quantity as invoiced, all converted to strings.
                        InsertCoShipline(pickListRef.ref_num.ToString(), pickListRef.qty_picked.ToString(), co_line.qty_ordered.ToString(), pickListRef.ref_line_suf.ToString(), shipResult.ShipmentInformation.ShipDate, order.OrderId);
                    }
                }
            }
        }

        /// <summary>
        /// Builds and posts a single co-ship insert; QtyInvoiced takes whatever order quantity the
        /// caller passes in.
        /// </summary>
        private void InsertCoShipline(string coNum, string shipQty, string orderQty, string lineNumber, string shipDate, string shipmentId = null)
        {
            RequestModel change = new RequestModel();
            Change coShipsChange = new Change()
            {
                Action = 1,
                UpdateLocking = 1,
                Properties = new List<Property>()
                {
                    new Property() { Name = "CoNum", Value = coNum },
                    new Property() { Name = "QtyShipped", Value = shipQty },
                    new Property() { Name = "QtyInvoiced", Value = orderQty },
                    new Property() { Name = "CoLine", Value = lineNumber }
                }
            };
            // As with shipments, the ship date is included only when it parses, and it is then
            // sent as yyyy/MM/dd HH:mm:ss.
            if (DateTime.TryParse(shipDate, out DateTime shipDateTime))
            {
                coShipsChange.Properties.Add(new Property() { Name = "ShipDate", Value = shipDateTime.ToString("yyyy/MM/dd HH:mm:ss") });
            }
            // A null shipmentId leaves the ShipmentId property out of the line entirely rather
            // than sending an empty value.
            if (shipmentId != null)
            {
                coShipsChange.Properties.Add(new Property() { Name = "ShipmentId", Value = shipmentId.ToString() });
            }

            change.Changes = new List<Change>() { coShipsChange };

            // API Call
            var response = sytelineCloudHelper.Post("SLCoShips", change);
            // A failed line is only logged, so the remaining lines in the caller's loop are still
            // posted.
            if (!response.IsSucceeded)
            {
                LogHelper.LogMessage("InsertCoShipline: API Call Failed", "", "InsertCoShipline");
                return;
            }

            var responseModel = JsonConvert.DeserializeObject<ResponseModel>(response.Message.ToString());
            if (responseModel == null || !responseModel.Success)
            {
                LogHelper.LogMessage("InsertCoShipline Failed", "", "InsertCoShipline");
                return;
            }
            LogHelper.LogMessage("InsertCoShipline: CoShip has been inserted.", "", "InsertCoShipline");
        }
    }
}
