/*
 * Reports a finished shipment back to Syteline Cloud. For each order in a ship request, it reads
 * the customer order, posts one shipment record to SLShipments and takes the new shipment id from
 * the response. It then walks the order's details: for each one that carries a co_ship entity, it
 * updates that co_ship row through the repository and posts a matching line to SLShipmentLines. A
 * shipment id of 0 marks a failed insert and makes the line step skip the order. Each step catches
 * and logs its own errors, so one failing order or line does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Repository;
using EvlaVia.Syteline.Library.API.Models.Update;
using Newtonsoft.Json;
using FlaUI.Core.Tools;
using EvlaVia.Syteline.Library.Repository.CO;

namespace EvlaVia.Syteline.Library.API.Results
{
    internal class ShipmentResultsReporter
    {
        /// <summary>
        /// Both helpers are created once per reporter and shared by every order and line it
        /// reports.
        /// </summary>
        private SytelineCloudHelper sytelineCloudHelper = new SytelineCloudHelper();
        private CoShipRepository coShipRepository = new CoShipRepository();

        public void Report(ShipRequest shipRequest, ShipResult shipResult)
        {
            LogHelper.LogMessage($"-- Reporting Shipment details to Syteline Cloud --");
            foreach (var order in shipRequest.Orders)
            {
                // The id from this call links the lines to their shipment, so the insert must come
                // before the co_ship updates and line inserts for the same order.
                decimal shipmentId = InsertShipment(order, shipRequest, shipResult);
                UpdateCoShipAndInsertShipmentLines(order, shipmentId);
            }
        }

        private decimal InsertShipment(Order order, ShipRequest shipRequest, ShipResult shipResult)
        {
            try
            {
                return DoInsertShipment(order, shipRequest, shipResult, false);
            }
            catch (Exception ex)
            {
                // Any exception inside the insert, such as a carrier name that is too short for
                // Substring or a ShipmentId that will not parse, ends here as a logged 0. The
                // caller then skips that order's lines.
                LogHelper.LogMessage("Error in InsertShipment" + Environment.NewLine + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// bolUpdate feeds the BOLPrinted property. The only caller in this class passes false.
        /// </summary>
        private decimal DoInsertShipment(Order order, ShipRequest shipRequest, ShipResult shipResult, bool bolUpdate)
        {
            var coRep = new CustomerOrderRepositoryDapper();
            dynamic co = coRep.GetCOByOrderId(order.OrderId);
            // Without the customer order there is no customer number, sequence or warehouse to
            // post, so the insert is abandoned with 0.
            if (co == null)
            {
                LogHelper.LogMessage("CO record not found for " + order.OrderId);
                return 0;
            }
            decimal shipmentId = 0;

            // get cust_num
            string custNum = co.cust_num;

            // get cust_seq
            string custSeq = co.cust_seq.ToString();

            // get whse
            string whse = co.whse;

            //insert shipment
            RequestModel model = new RequestModel();
            var change = new Change();
            change.Action = Actions.Insert;
            change.UpdateLocking = 1;
            // ShipmentId is sent empty and unmodified, and the id that comes back is read from the
            // response's refresh items below. CarrierCode keeps only the first letter of the
            // carrier, upper-cased, so "ups" becomes "U". QtyPackages is the parcel count, written
            // as text.
            change.Properties = new List<Property>()
            {
                new Property() { Name="ShipmentId", Value="", Modified=false},
                new Property() { Name="CustNum", Value=custNum},
                new Property() { Name="CustSeq", Value=custSeq},
                new Property() { Name="Whse", Value=whse},
                new Property() { Name="QtyPackages", Value=string.Format("{0}", shipResult.Parcels.Count)},
                new Property() { Name="Weight", Value=string.Format("{0}", shipResult.ShipmentInformation.ShipActualWeight)},
                new Property() { Name="WeightUM", Value=shipResult.ShipmentInformation.ShipmentWeightUom},
                new Property() { Name="ShipCode", Value=shipRequest.ParentOrder.ShipViaCode},
                new Property() { Name="CarrierCode", Value=shipRequest.Carrier.Substring(0, 1).ToUpper()},
                new Property() { Name="ProNumber", Value=shipResult.ShipmentInformation.MasterTrackingNumber},
                new Property() { Name="TrackingNumber", Value=shipResult.ShipmentInformation.MasterTrackingNumber},
                new Property() { Name="TrackingURL", Value=shipResult.ShipmentInformation.TrackingUrl},
                new Property() { Name="BOLPrinted", Value=string.Format("{0}", bolUpdate.ToInt())},
                new Property() { Name="CODAmount", Value=string.Format("{0}", shipResult.ShipmentInformation.CODAmount), IsNull=true},
                new Property() { Name="SpecialInst1", Value=shipResult.ShipmentInformation.SpecialInstructionsForShipment},
                new Property() { Name="SpecialInst2", Value=shipResult.ShipmentInformation.SpecialInstructionsForDelivery}
            };
            DateTime dtShipDate;
            // ShipDate is added only when the result's date string parses. Otherwise the property
            // is left out of the insert rather than sent empty.
            if (DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out dtShipDate))
            {
                change.Properties.Add(new Property() { Name = "ShipDate", Value = dtShipDate.ToString("yyyy/MM/dd HH:mm:ss") });
            }

            model.Changes = new List<Change>() { change };
            // The call can fail at two levels, transport and business result. Both are checked
            // below and both return 0.
            var serviceResponse = sytelineCloudHelper.Post("SLShipments", model);
            if (!serviceResponse.IsSucceeded)
            {
                LogHelper.LogMessage("InsertShipment: API Call Failed");
                return 0;
            }
            ResponseModel responseModel = JsonConvert.DeserializeObject<ResponseModel>(serviceResponse.Message.ToString());
            if (responseModel == null || !responseModel.Success)
            {
                LogHelper.LogMessage("InsertShipment Failed");
                return 0;
            }
            LogHelper.LogMessage("Shipment has been inserted.");

            // Success with no refresh item, or no ShipmentId property in it, still returns the
            // initial 0. That leaves the shipment without lines even though the insert succeeded.
            var refreshItems = responseModel.RefreshItems.FirstOrDefault();
            if (refreshItems != null)
            {
                var prop = refreshItems.Properties.FirstOrDefault(p => p.Name == "ShipmentId");
                if (prop != null)
                {
                    // decimal.Parse throws on a non-numeric value, and InsertShipment turns that
                    // into 0.
                    shipmentId = decimal.Parse(prop.Value);
                }
            }

            return shipmentId;
        }

        private void UpdateCoShipAndInsertShipmentLines(Order order, decimal shipmentId)
        {
            if (shipmentId == 0)
            {
                return;
            }

            int shipmentLine = 1;
            foreach (OrderDetail od in order.OrderDetails)
            {
                // The co_ship entity name depends on the configured version: Nine uses
                // "co_ship_mst" and any other version uses "co_ship".
                string entityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "co_ship_mst" : "co_ship";
                var erpEntity = od.ERPEntities.FirstOrDefault(p => p.EntityName == entityName);
                var entityObject = erpEntity?.EntityObject;
                // A detail with no matching entity, or one whose entity object is null, is skipped
                // without using up a line number.
                if (entityObject == null)
                {
                    continue;
                }
                string coLine = SLLib.GetDynamicFieldValue(entityObject, "co_line");
                string coRelease = SLLib.GetDynamicFieldValue(entityObject, "co_release");
                string dateSeq = SLLib.GetDynamicFieldValue(entityObject, "date_seq");
                var shipDate = Convert.ToDateTime(SLLib.GetDynamicFieldValue(entityObject, "ship_date"));
                // The co_ship update and the line insert run one after the other with the same
                // line number and co line and release. A failure in one is logged and does not
                // stop the other.
                UpdateCoShip(order, shipmentId, shipmentLine.ToString(), shipDate, coLine, coRelease, dateSeq);
                InsertShipmentLine(order, shipmentId, shipmentLine.ToString(), coLine, coRelease);
                shipmentLine++;
            }
        }

        /// <summary>
        /// This method is public and takes a nullable shipment id. Only the exception message is
        /// logged, and the error is not rethrown.
        /// </summary>
        public void UpdateCoShip(Order order, decimal? shipmentId, string shipmentLine, DateTime shipDate, string coLine, string coRelease, string dateSeq)
        {
            try
            {
                coShipRepository.UpdateCoShip(order, shipmentId, shipmentLine, shipDate, coLine, coRelease, dateSeq);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("UpdateCoShip Exception: " + ex.Message);
            }
        }

        private void InsertShipmentLine(Order order, decimal shipmentId, string shipmentLine, string coLine, string coRelease)
        {
            try
            {
                DoInsertShipmentLine(order, shipmentId, shipmentLine, coLine, coRelease);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("InsertShipmentLine Exception");
                // This second log carries the order, shipment id and line, and the full exception,
                // so the failed line can be traced.
                LogHelper.LogMessage($"Order: {order.OrderId}, shipmentId: {shipmentId}, shipmentLine: {shipmentLine}{Environment.NewLine}{ex.ToString()}");
            }
        }

        private void DoInsertShipmentLine(Order order, decimal shipmentId, string shipmentLine, string coLine, string coRelease)
        {
            RequestModel model = new RequestModel();
            var change = new Change();
            change.Action = Actions.Insert;
            change.UpdateLocking = 1;
            // Every property here is marked modified, including ShipmentId. The line is linked to
            // its shipment by id and to the customer order through RefNum, RefLineSuf (the co
            // line) and RefRelease.
            change.Properties = new List<Property>()
            {
                new Property() { Name="ShipmentId", Value=shipmentId.ToString(), Modified=true},
                new Property() { Name="RefNum", Value=order.OrderId, Modified=true},
                new Property() { Name="RefLineSuf", Value=coLine, Modified=true},
                new Property() { Name="RefRelease", Value=coRelease, Modified=true},
                new Property() { Name="ShipmentLine", Value=shipmentLine, Modified=true}
            };
            model.Changes = new List<Change>() { change };

            var serviceResponse = sytelineCloudHelper.Post("SLShipmentLines", model);
            if (!serviceResponse.IsSucceeded)
            {
                LogHelper.LogMessage("InsertShipmentLine: API Call Failed");
                return;
            }
            ResponseModel responseModel = JsonConvert.DeserializeObject<ResponseModel>(serviceResponse.Message.ToString());
            // Success and failure are only logged here, and the caller gets no result. A failed
            // line does not stop later lines.
            if (responseModel != null && responseModel.Success)
            {
                LogHelper.LogMessage($"InsertShipmentLine: shipment line {shipmentLine} for shipment {shipmentId} has been inserted.");
            }
            else
            {
                LogHelper.LogMessage("InsertShipmentLine Failed");
            }
        }
    }
}
