/*
 * Voids a shipment on the order side by setting freight to zero and rewriting the co_ship rows for
 * each order in the void's ship request, then deleting the shipment records that match the carrier
 * void's tracking number. Void copies the request and the void into fields before running these
 * steps. The private methods read that shared state, so they only work after Void has set it. If a
 * lookup returns null, that step is logged and skipped, and the other steps still run.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Repository;
using EvlaVia.Syteline.Library.API.Results;
using EvlaVia.Syteline.Library.Repository.CO;
using System;
using System.Collections.Generic;

namespace EvlaVia.Syteline.Library.API
{
    public class SytelineCloudVoider : BaseSytelineCloud
    {
        private ShipRequest shipRequest;
        private ShipResult shipResult;
        private VoidShipment voidShipment;

        private FreightChargeReporter freightChargeReporter = new FreightChargeReporter();
        private CustomerDetailRepositoryDapper detailRepositoryDapper = new CustomerDetailRepositoryDapper();
        private CoShipRepository coShipRepository = new CoShipRepository();
        private ShipmentRepository shipmentRepository = new ShipmentRepository();
        /// <summary>
        /// Each call overwrites the stored fields, so one instance handles one void at a time.
        /// </summary>
        public void Void(VoidShipment voidShipment)
        {
            shipRequest = voidShipment.ShipRequest;
            shipResult = voidShipment.ShipResult;
            this.voidShipment = voidShipment; 
            DoCustomerOrdersVoid();
        }
        private void DoCustomerOrdersVoid()
        {
            UpdateFreight();

            UpdateCoShips();
            DeleteShipments(voidShipment.CarrierVoid.TrackingNumber);
        }

        private void UpdateFreight()
        {
            foreach (var x in shipRequest.Orders)
            {
                // Both freight amounts are passed as zero, and orderRepository comes from
                // BaseSytelineCloud.
                freightChargeReporter.UpdateFreight(x.OrderId, 0, 0, orderRepository);
                LogHelper.LogMessage("SytelineCloudVoider:: Freight has been updated to zero for Order: " + x.OrderId, "", "UpdateFreight");
            }
        }

        private void UpdateCoShips()
        {
            foreach (var order in shipRequest.Orders)
            {
                DoUpdateCoShips(order);
            }
        }

        private void DoUpdateCoShips(Order order)
        {
            List<dynamic> results = detailRepositoryDapper.GetCoShipByOrderId(order.OrderId);
            // Only null ends this step early; an empty list just updates nothing.
            if(results == null)
            {
                LogHelper.LogMessage("SytelineCloudVoider:: No co_ship found for Order: " + order.OrderId, "", "DoUpdateCoShips");
                return;
            }
            foreach (var row in results)
            {
                // The query returns dynamic rows, so each column is converted explicitly; line,
                // release and date sequence are passed as strings.
                coShipRepository.UpdateCoShip(order, null, "", Convert.ToDateTime(row.ship_date), Convert.ToString(row.co_line), Convert.ToString(row.co_release), Convert.ToString(row.date_seq), true);
            }
        }

        private void DeleteShipments(string trackingNumber)
        {
            CustomerOrderRepositoryDapper myOrderRepositoryDapper = new CustomerOrderRepositoryDapper();
            List<dynamic> shipIds = myOrderRepositoryDapper.GetShipmentIds(trackingNumber);
            // A null result is logged and nothing is deleted; an empty list also deletes nothing.
            if(shipIds == null)
            {
                LogHelper.LogMessage("SytelineCloudVoider:: No shipment id found for master tracking number: " + trackingNumber, "", "DeleteShipments");
                return;
            }
            foreach (var shipId in shipIds)
            {
                // The dynamic shipment_id is converted to a string because DeleteShipment takes a
                // string id.
                string sId = Convert.ToString(shipId.shipment_id); 
                shipmentRepository.DeleteShipment(sId);
            }
        }
    }
}
