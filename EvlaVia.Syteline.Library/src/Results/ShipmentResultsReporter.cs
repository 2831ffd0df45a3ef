/*
 * Records a completed shipment in Syteline for one order. It builds a shipment row from the
 * order's customer record, the carrier request and the shipping result, inserts it, and then links
 * the order to the new shipment id. Report stores the request and result in fields that both
 * private steps read, so it must be the entry point, and InsertShipment must run before
 * UpdateCoShip. Any exception is logged and swallowed, so a failure never reaches the caller and
 * later reporting steps still run.
 */
using Dapper;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.Helpers;
using EvlaVia.Syteline.Library.Models;
using EvlaVia.Syteline.Library.Repository;
using EvlaVia.Syteline.Library.Repository.CO;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace EvlaVia.Syteline.Library.Results
{
    public class ShipmentResultsReporter
    {
        private ShipResult shipResult;
        private ShipRequest shipRequest;
        private ShipmentRepositoryDapper shipmentRepositoryDapper = new ShipmentRepositoryDapper();
        private CustomerOrderRepositoryDapper orderRepositoryDapper = new CustomerOrderRepositoryDapper();
        #region Report
        internal void Report(Order order, ShipRequest shipRequest, ShipResult shipResult, bool bolUpdate)
        {
            try
            {
                LogHelper.LogMessage("-- Reporting Shipment details to Syteline --");
                this.shipResult = shipResult;
                this.shipRequest = shipRequest;
                InsertShipment(order, bolUpdate);
                UpdateCoShip(order);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Error in ShipmentResultsReporter: " + ex.ToString());
            }
        }
        #endregion
        #region InsertShipment
        private void InsertShipment(Order order, bool bolUpdate)
        {
            String TrackingUrl = String.Empty;
            var sField = orderRepositoryDapper.GetCOByOrderId(order.OrderId);
            // Without a customer order record nothing is inserted; UpdateCoShip still runs
            // afterwards and depends on the id the repository reports.
            if (sField == null) return;

            var sytelineShipment = new SytelineShipment();
            TrackingUrl = shipResult.ShipmentInformation.TrackingUrl;
            //Insert shipment information
            sytelineShipment.cust_num = sField.cust_num;
            sytelineShipment.cust_seq = sField.cust_seq;
            sytelineShipment.whse = "";
            DateTime dtDate;
            // An unparseable ship date leaves ship_date unassigned instead of failing the insert.
            if (DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out dtDate))
            {
                sytelineShipment.ship_date = dtDate;
            }
            // One package is counted per parcel in the result; for example, three parcels give
            // qty_packages = 3.
            sytelineShipment.qty_packages = shipResult.Parcels.Count;
            sytelineShipment.weight = Convert.ToDecimal(shipResult.ShipmentInformation.ShipActualWeight.Value);
            sytelineShipment.weight_u_m = shipResult.ShipmentInformation.ShipmentWeightUom;
            sytelineShipment.ship_code = shipRequest.ParentOrder.ShipViaCode;
            sytelineShipment.carrier_code = shipRequest.Carrier;
            // The master tracking number fills both the PRO number and the tracking number.
            sytelineShipment.pro_number = shipResult.ShipmentInformation.MasterTrackingNumber;
            sytelineShipment.tracking_number = shipResult.ShipmentInformation.MasterTrackingNumber;
            sytelineShipment.tracking_url = TrackingUrl;
            sytelineShipment.bol_printed = bolUpdate;

            // The COD amount is set only when the result carries one.
            if (shipResult.ShipmentInformation.CODAmount.HasValue)
            {
                sytelineShipment.cod_amount = (Decimal)shipResult.ShipmentInformation.CODAmount.Value;
            }
            sytelineShipment.special_inst__1 = shipResult.ShipmentInformation.SpecialInstructionsForShipment;
            sytelineShipment.special_inst__2 = shipResult.ShipmentInformation.SpecialInstructionsForDelivery;

            shipmentRepositoryDapper.InsertShipment(sytelineShipment);
        }
        #endregion

        #region Update co_ship
        private void UpdateCoShip(Order order)
        {
            // The id comes from the shipment repository that InsertShipment used. A value of 0
            // means there is no shipment to link, and co_ship is left untouched.
            decimal shipmentId = shipmentRepositoryDapper.GetShipmentIdInserted();
            if (shipmentId == Convert.ToDecimal(0)) return;

            shipmentRepositoryDapper.UpdateCoShip(order.OrderId, shipmentId);
        }
        #endregion
    }
}
