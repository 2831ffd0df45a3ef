using System;
using System.Collections.Generic;
using EvlaVia.Acclaim.Library;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library.Shippers.FedEx;
using EvlaVia.Library.Shippers.UPS;
using EvlaVia.Prinetra.Library;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.Syspro.Library;
using EvlaVia.Syteline.Library;
using EvlaVia.Syteline.Library.API;

namespace EvlaVia.Library.Voiders
{
    /// <summary>
    /// Voids shipments: the ones the carriers reported void (CarrierVoid rows not processed yet) and
    /// the ones an operator voids. A void marks the ship request void, voids its end-of-day (SLC)
    /// record, undoes the shipment in the licensed ERP and runs the void action formulas.
    /// </summary>
    public class Voider : BaseVoider
    {
        private readonly CarrierVoidRepository carrierVoidRepository = new CarrierVoidRepository();
        private readonly ShipRequestRepository shipRequestRepository = new ShipRequestRepository();

        public void PerformVoiding()
        {
            List<CarrierVoid_SQLite> carrierVoids = carrierVoidRepository.GetAllVoided();
            LogHelper.LogMessage($"{carrierVoids.Count} carrier void(s) to process.", voiderLogFileName);

            var voidShipments = new List<VoidShipment>();
            foreach (CarrierVoid_SQLite carrierVoid in carrierVoids)
            {
                string trackingNumber = string.IsNullOrWhiteSpace(carrierVoid.MasterTrackingNumber) ? carrierVoid.TrackingNumber : carrierVoid.MasterTrackingNumber;
                ShipRequest shipRequest = shipRequestRepository.LoadByTrackingNumber(trackingNumber);
                if (shipRequest == null)
                {
                    LogHelper.LogMessage($"No shipment found for voided tracking number {trackingNumber}.", voiderLogFileName);
                }
                else
                {
                    ShipResult shipResult = shipRequestRepository.GetShipResultByPK(shipRequest.Id);
                    voidShipments.Add(new VoidShipment(ToCarrierVoid(carrierVoid), shipRequest, shipResult));
                }

                carrierVoid.IsProcessed = true;
                carrierVoidRepository.InsertOrUpdate(carrierVoid);
            }

            Void(voidShipments);
        }

        public void Void(List<VoidShipment> voidShipments)
        {
            foreach (VoidShipment voidShipment in voidShipments)
            {
                ShipRequest shipRequest = voidShipment.ShipRequest;
                try
                {
                    ActionFormulaHelper.Execute(ActionFormulaType.BeforeVoidShip, shipRequest, voidShipment.ShipResult);
                    if (shipRequest.IsCancelled)
                    {
                        LogHelper.LogMessage($"Void of shipment {shipRequest.Id} cancelled by formula.", voiderLogFileName);
                        continue;
                    }

                    if (!VoidCarrier(voidShipment))
                    {
                        shipRequest.IsCancelled = true;
                        continue;
                    }

                    shipRequest.CarrierVoid = voidShipment.CarrierVoid;
                    VoidSLC(shipRequest);
                    if (Config.SystemSetup.AdminOptions.OperatorOptions.IsERPVoider)
                    {
                        VoidERP(voidShipment);
                    }

                    shipRequest.IsVoid = true;
                    shipRequest.Status = ShipmentStatus.Voided.ToString();
                    shipRequestRepository.UpdateIsVoid(shipRequest);

                    ActionFormulaHelper.Execute(ActionFormulaType.AfterVoidShip, shipRequest, voidShipment.ShipResult);
                    ActionFormulaHelper.Execute(ActionFormulaType.PostVoid, shipRequest, voidShipment.ShipResult);
                    LogHelper.LogMessage($"Shipment {shipRequest.Id} ({voidShipment.CarrierVoid?.TrackingNumber}) voided.", voiderLogFileName);
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage($"Void of shipment {shipRequest.Id} failed: {ex}", voiderLogFileName);
                }
            }
        }

        /// <summary>
        /// Voids the end-of-day record of a shipment in the central database.
        /// </summary>
        public void VoidSLC(ShipRequest shipRequest)
        {
            if (!Config.License.IsEndOfDay)
            {
                return;
            }

            var shipmentInformationRepository = new ShipmentInformationRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
            if (shipRequest.SLCShipmentInformation == null || shipRequest.SLCShipmentInformation.Id == 0)
            {
                shipmentInformationRepository.LoadToShipRequest(shipRequest);
            }

            if (shipRequest.SLCShipmentInformation != null && shipRequest.SLCShipmentInformation.Id != 0)
            {
                shipmentInformationRepository.UpdateByShipRequestId(shipRequest.SLCShipmentInformation.Id);
            }
        }

        /// <summary>
        /// Voids the label of a shipment made through a carrier API with that carrier; a carrier program voids
        /// its own. False, with the carrier's answer logged, when the carrier refuses.
        /// </summary>
        private bool VoidCarrier(VoidShipment voidShipment)
        {
            ShipRequest shipRequest = voidShipment.ShipRequest;
            if (!shipRequest.IsAutomatedShipping)
            {
                return true;
            }

            string trackingNumber = voidShipment.ShipResult?.ShipmentInformation?.MasterTrackingNumber;
            if (string.IsNullOrWhiteSpace(trackingNumber))
            {
                trackingNumber = string.IsNullOrWhiteSpace(voidShipment.CarrierVoid?.MasterTrackingNumber) ? voidShipment.CarrierVoid?.TrackingNumber : voidShipment.CarrierVoid.MasterTrackingNumber;
            }

            string refusal = null;
            if (shipRequest.Carrier == Carriers.UPS.ToString())
            {
                ServiceResponse response = new UpsApiShipper(shipRequest).VoidShipment(trackingNumber);
                refusal = response.IsSucceeded ? null : response.Message?.ToString();
            }
            else if (shipRequest.Carrier == Carriers.FedEx.ToString())
            {
                ShipResponseModel response = new FedExApiShipper(shipRequest).VoidShipment(trackingNumber);
                refusal = response.IsSuccess ? null : response.Message;
            }

            if (refusal != null)
            {
                LogHelper.LogMessage($"{shipRequest.Carrier} did not void {trackingNumber} of shipment {shipRequest.Id}: {refusal}", voiderLogFileName);
                return false;
            }
            return true;
        }

        private void VoidERP(VoidShipment voidShipment)
        {
            string trackingNumber = voidShipment.CarrierVoid?.TrackingNumber;
            string erpName = Config.License.ERPName;
            if (erpName == ERPName.SYSPRO.ToString())
            {
                new SysproVoider().Void(voidShipment.ShipRequest, trackingNumber, Config.ERP.Syspro.Mode);
            }
            else if (erpName == ERPName.Prinetra.GetEnumDescription())
            {
                new PrinetraVoider().Void(voidShipment);
            }
            else if (erpName == ERPName.Syteline.ToString())
            {
                new SytelineVoider().Void(trackingNumber);
            }
            else if (erpName == ERPName.SytelineCloud.GetEnumDescription())
            {
                new SytelineCloudVoider().Void(voidShipment);
            }
            else if (erpName == ERPName.Acclaim.ToString())
            {
                new AcclaimVoider().Void(trackingNumber);
            }
        }

        private static CarrierVoid ToCarrierVoid(CarrierVoid_SQLite carrierVoid)
        {
            return new CarrierVoid
            {
                TrackingNumber = carrierVoid.TrackingNumber,
                MasterTrackingNumber = carrierVoid.MasterTrackingNumber,
                IsVoid = true,
                ShipDate = carrierVoid.ShipDate,
                ParentOrderId = carrierVoid.ParentOrderId,
                MultiOrderId = carrierVoid.MultiOrderId,
                PublishedFreightCharge = carrierVoid.PublishedFreightCharge,
                NegotiatedFreightCharge = carrierVoid.NegotiatedFreightCharge,
                ParActualWeight = carrierVoid.ParActualWeight,
                IsProcessed = true,
                CarrierServiceName = carrierVoid.CarrierServiceName
            };
        }
    }
}
