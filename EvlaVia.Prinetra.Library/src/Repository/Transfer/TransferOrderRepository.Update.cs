using Dapper;
using Newtonsoft.Json;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Prinetra.Library.Entities;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace EvlaVia.Prinetra.Library.Repository.Transfer
{
    internal partial class TransferOrderRepository : Abstraction.OrderRepository
    {
        readonly SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Prinetra.GetADONetConnectionString());

        private CarrierServicesRepository carrierServicesRepository = new CarrierServicesRepository();
        private CarrierMatchesRepository carrierMatchesRepository = new CarrierMatchesRepository();
        private decimal CalcOrderWeight(Order order)
        {
            decimal result = 0;
            foreach (OrderDetail orderDetail in order.OrderDetails)
            {
                result += Convert.ToDecimal(orderDetail.ShipQty) * Convert.ToDecimal(orderDetail.ItemWeight);
            }
            return result;
        }

        internal void UpdateOrder(Order order, ShipRequest shipRequest, ShipResult shipResult)
        {
            decimal transferNo = Convert.ToDecimal(order.OrderId);
            using (PrinetraEntities entities = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
            {
                bool isInsert = false;
                transfer_shipment_hdr transferShipment = entities.transfer_shipment_hdr.SingleOrDefault(p => p.transfer_no == transferNo);
                if (transferShipment == null)
                {
                    transferShipment = new transfer_shipment_hdr();
                    isInsert = true;
                    int transferShipmentId = 0;
                    transfer_shipment_hdr result = entities.transfer_shipment_hdr.OrderByDescending(x => x.transfer_shipment_hdr_uid).FirstOrDefault();
                    if (result != null)
                    {
                        transferShipmentId = result.transfer_shipment_hdr_uid;
                    }

                    transferShipmentId++;

                    transferShipment.transfer_shipment_hdr_uid = transferShipmentId;
                    transferShipment.transfer_shipment_no = transferShipmentId;
                }

                // Get Carrier
                decimal carrier = 0;
                List<Configuration.Models.CarrierMatchModel> carrierMatchModel = carrierMatchesRepository.GetByCarrierServiceName(shipResult.ShipmentInformation.ServiceName, shipResult.ShipmentInformation.Carrier);
                if (carrierMatchModel.Count > 0)
                {
                    decimal.TryParse(carrierMatchModel[0].Match, out carrier);

                    var matchInArrayCarrier = carrierMatchModel.FirstOrDefault(p => p.Match == shipRequest.ParentOrder.ShipViaCode);
                    if (matchInArrayCarrier != null)
                    {
                        decimal.TryParse(matchInArrayCarrier.Match, out carrier);
                    }
                }

                if (carrier == 0)
                {
                    decimal result;
                    decimal.TryParse(shipRequest.ParentOrder.ShipViaCode, out result);
                    carrier = result;
                }

                transferShipment.carrier_id = carrier;
                transferShipment.carrier_tracking_no = shipResult.ShipmentInformation.MasterTrackingNumber;
                DateTime shippeddate = DateTime.Now;
                if (!string.IsNullOrWhiteSpace(shipResult.ShipmentInformation.ShipDate))
                {
                    DateTime parsedShipDate;
                    if (DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out parsedShipDate))
                    {
                        shippeddate = parsedShipDate;
                    }
                }
                transferShipment.print_date = shippeddate;
                transferShipment.ship_date = shippeddate;
                transferShipment.period = DateTime.Now.Month;
                transferShipment.year_for_period = DateTime.Now.Year;
                transferShipment.retrieved_by_wms = "N";
                transferShipment.created_by = "EvlaVia";
                transferShipment.last_maintained_by = "EvlaVia";
                transferShipment.row_status_flag = 974;
                transferShipment.print_canadian_b3_forms_flag = "N";

                if (isInsert)
                {
                    transferShipment.transfer_no = transferNo;
                    entities.transfer_shipment_hdr.Add(transferShipment);
                    LogHelper.LogMessage($"Inserting following transfer object into EVMETEC.");

                }
                else
                {
                    LogHelper.LogMessage($"Updating following transfer object into EVMETEC.");
                }

                entities.SaveChanges();
                LogTransferJson(transferShipment);
            }


        }

        private void LogTransferJson(transfer_shipment_hdr transferShipment)
        {
            try
            {
                LogHelper.LogMessage(JsonConvert.SerializeObject(transferShipment, Newtonsoft.Json.Formatting.None,
                                                                       new JsonSerializerSettings()
                                                                       {
                                                                           ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                                                                       }), "TransferLog.txt");


            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
            }
        }
    }
}
