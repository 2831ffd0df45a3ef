using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.Models;
using EvlaVia.Syteline.Library.Repository;
using EvlaVia.Syteline.Library.Repository.CO;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pack;
using EvlaVia.Syteline.Library.Repository.SRO;
using EvlaVia.Syteline.Library.Repository.TRO;
using System;



namespace EvlaVia.Syteline.Library.Results
{
    public class ObjectNotesResultsReporter
    {
        private ObjectNotesRepositoryDapper objectNotesRepositoryDapper = new ObjectNotesRepositoryDapper();
        private CustomerOrderRepositoryDapper orderRepositoryDapper = new CustomerOrderRepositoryDapper();
        private PackDetailRepositoryDapper packDetailRepositoryDapper = new PackDetailRepositoryDapper();
        private ShipResult shipResult;
        private ShipRequest shipRequest;
        private SytelineOrderManager sytelineOrderManager = new SytelineOrderManager();

        internal void Report(Order order, ShipRequest shipRequest, ShipResult shipResult)
        {
            LogHelper.LogMessage("-- Reporting Object notes to Syteline --", "", "Report");

            try
            {
                this.shipResult = shipResult;
                this.shipRequest = shipRequest;

                var parcelAndLoadData = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData;
                if (string.IsNullOrEmpty(parcelAndLoadData.NoteHeaderToken) || string.IsNullOrEmpty(parcelAndLoadData.NoteType)
                    || decimal.Parse(parcelAndLoadData.NoteHeaderToken) == decimal.Zero)
                {
                    LogHelper.LogMessage("ObjectNotes skipped, note header token or note type is not configured.", "", "Report");
                    return;
                }

                if (Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip && Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Ship)
                {
                    InsertSpecificNotes();
                    foreach (var package in packDetailRepositoryDapper.GetCoByShipmentId(order.OrderId))
                    {
                        InsertObjectNotes(package.RowPointer);
                    }
                    return;
                }

                var refRowPointer = GetRowPointer(order.OrderId);

                if (!refRowPointer.HasValue)
                {
                    LogHelper.LogMessage("ObjectNotes failed, RowPointer didn't receive for order: " + order.OrderId, "", "Report");
                    return;
                }

                InsertSpecificNotes();
                InsertObjectNotes(refRowPointer.Value);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Error in ObjectNotesResultsReporter: " + ex.ToString(), "", "Report");
            }
        }

        private void InsertSpecificNotes()
        {
            var specificNote = new SytelineSpecificNotes();

            specificNote.NoteDesc = "Shipment/Tracking Information";
            specificNote.NoteContent = GetNoteContent();
            specificNote.CreatedBy = GetCreatedBy();
            specificNote.UpdatedBy = GetUpdatedBy();

            objectNotesRepositoryDapper.InsertSpecificNotes(specificNote);

            LogHelper.LogMessage("Shipment specific note has been inserted.", "", "InsertSpecificNotes");
        }

        private string GetNoteContent()
        {
            var noteContent = "";
            if (shipRequest.IsMultiOrder)
            {
                var shippedTogether = "Shipped together: ";
                foreach (var order in this.shipRequest.Orders)
                {
                    shippedTogether += order.OrderId.TrimStart("0".ToCharArray()) + "/";
                }
                shippedTogether = shippedTogether.TrimEnd("/".ToCharArray());
                noteContent = shippedTogether + Environment.NewLine;
            }

            string vParcelText = shipResult.Parcels.Count > 1 ? " Parcels " : " Parcel ";
            if(shipRequest.Carrier == Carriers.OnTrac.ToString())
            {
                vParcelText = " " + shipResult.ShipmentInformation.PackagingType + ( shipResult.Parcels.Count > 1 ? "s":"");
            }

            string vWeightUom = shipResult.ShipmentInformation.ShipmentWeightUom;
            
            noteContent += shipResult.ShipmentInformation.Carrier + " " + shipResult.ShipmentInformation.ServiceName + "  ";
            noteContent += shipResult.Parcels.Count.ToString() + vParcelText;
            noteContent += " -- " + shipResult.ShipmentInformation.ShipDate + Environment.NewLine;

            foreach (Parcel parcel in shipResult.Parcels)
            {
                noteContent += "Trk#: " + parcel.TrackingNumber + " -- " + 
                    parcel.ParActualWeight.Value.ToString() + " " + vWeightUom + Environment.NewLine;
            }

            if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsIncludeTrackingUrl)
            {
                noteContent += shipResult.ShipmentInformation.TrackingUrl + Environment.NewLine;
            }

            return noteContent;
        }

        private void InsertObjectNotes(Guid refRowPointer)
        {
            if (string.IsNullOrEmpty(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteHeaderToken))
                return;
            if (string.IsNullOrEmpty(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteType))
                return;

            decimal specificNoteToken = objectNotesRepositoryDapper.GetSpecificNotesTokenInserted();
            decimal noteHeaderToken = decimal.Parse(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteHeaderToken);
            var createdBy = "";
            var updatedBy = "";

            if (specificNoteToken == decimal.Zero)
                return;

            if (noteHeaderToken == decimal.Zero)
                return;

            var objectNote = new SytelineObjectNotes();

            objectNote.SpecificNoteToken = specificNoteToken;
            objectNote.NoteType = int.Parse(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteType);
            objectNote.RefRowPointer = refRowPointer;
            objectNote.NoteHeaderToken = noteHeaderToken;

            createdBy = GetCreatedBy();
            updatedBy = GetUpdatedBy();

            if (!string.IsNullOrEmpty(createdBy))
                objectNote.CreatedBy = createdBy;
            if (!string.IsNullOrEmpty(updatedBy))
                objectNote.UpdatedBy = updatedBy;

            objectNotesRepositoryDapper.InsertObjectNotes(objectNote);

            LogHelper.LogMessage("Shipment object note has been inserted.", "", "InsertObjectNotes");
        }
        private Guid? GetRowPointer(string orderId)
        {
            Guid? refRowPointer = null;
            dynamic dynamicOrder = null;

            if (Config.ERP.Syteline.Mode == SytelineConfigMode.TRO)  // TransferOrderProcessing
            {
                TransferOrderRepositoryDapper transferOrderRepositoryDapper = new TransferOrderRepositoryDapper();
                dynamicOrder = transferOrderRepositoryDapper.GetTransferByOrderId(orderId);
            }
            else if (Config.ERP.Syteline.Mode == SytelineConfigMode.SRO) // ServiceOrder
            {
                ServiceOrderRepositoryDapper serviceOrderRepositoryDapper = new ServiceOrderRepositoryDapper();
                dynamicOrder = serviceOrderRepositoryDapper.GetSROByOrderId(orderId);
            }
            else // CustomerOrder
            {
                string orderNo = string.Empty;

                if (Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip && Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pack)
                    orderNo = orderId.Split('-')[1];
                else
                    orderNo = orderId;

                CustomerOrderRepositoryDapper customerOrderRepositoryDapper = new CustomerOrderRepositoryDapper();
                dynamicOrder = customerOrderRepositoryDapper.GetCOByOrderId(orderNo);
            }

            if (dynamicOrder != null)
            {
                refRowPointer = dynamicOrder.RowPointer;
            }

            return refRowPointer;
        }

        private string GetCreatedBy()
        {
            string createdBy = "";
            if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsFixedCreatedBy) //Is fixed text
            {
                createdBy = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.CreatedBy;
            }
            else
            {
                createdBy = FormulaHelper.GetStringResult(
                    Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.CreatedBy, shipRequest, shipResult);
            }

            return createdBy;
        }
        private string GetUpdatedBy()
        {
            string updatedBy = "";
            if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsFixedUpdatedBy) //Is fixed text
            {
                updatedBy = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.UpdatedBy;
            }
            else
            {
                updatedBy = FormulaHelper.GetStringResult(
                    Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.UpdatedBy, shipRequest, shipResult);
            }
            return updatedBy;
        }
    }
}
