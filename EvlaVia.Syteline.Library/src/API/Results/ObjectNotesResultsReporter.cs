using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models.Update;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EvlaVia.Syteline.Library.API.Results
{
    class ObjectNotesResultsReporter
    {
        SytelineCloudHelper sytelineCloudHelper = new SytelineCloudHelper();
        Library.Repository.PickPackShip.Pack.PackDetailRepositoryDapper packDetailRepositoryDapper = new Library.Repository.PickPackShip.Pack.PackDetailRepositoryDapper();
        Library.Repository.ObjectNotesRepositoryDapper objectNotesRepositoryDapper = new Library.Repository.ObjectNotesRepositoryDapper();
        ShipResult shipResult;
        ShipRequest shipRequest;

        internal void Report(Order order, ShipRequest shipRequest, ShipResult shipResult)
        {
            LogHelper.LogMessage("-- Reporting Object notes to Syteline --", "", "Report");
            try
            {
                this.shipResult = shipResult;
                this.shipRequest = shipRequest;
                var parcelAndLoadData = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData;
                if (string.IsNullOrEmpty(parcelAndLoadData.NoteHeaderToken) || string.IsNullOrEmpty(parcelAndLoadData.NoteType)
                    || Decimal.Parse(parcelAndLoadData.NoteHeaderToken) == 0)
                {
                    LogHelper.LogMessage("ObjectNotes skipped, note header token or note type is not configured.", "", "Report");
                    return;
                }

                decimal specificNotesToken;
                if (Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip &&
                        Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Ship)
                {
                    var packs = packDetailRepositoryDapper.GetCoByShipmentId(order.OrderId);
                    specificNotesToken = InsertSpecificNotes();
                    foreach (var pack in packs)
                    {
                        InsertObjectNotes(pack.RowPointer, specificNotesToken);
                    }
                    return;
                }

                var refRowPointer = GetRowPointer(order.OrderId);
                if (refRowPointer == null)
                {
                    LogHelper.LogMessage("ObjectNotes failed, RowPointer didn't receive for order: " + order.OrderId, "", "Report");
                    return;
                }

                specificNotesToken = InsertSpecificNotes();
                InsertObjectNotes(refRowPointer.Value, specificNotesToken);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Error in ObjectNotesResultsReporter: " + ex.ToString(), "", "Report");
            }
        }

        private decimal InsertSpecificNotes()
        {
            decimal specificNotesToken = 0;

            RequestModel requestRow = new RequestModel();
            Change changes = new Change();
            changes.Action = Actions.Insert;
            changes.UpdateLocking = UpdateLockings.Row;
            changes.Properties = new List<Property>()
            {
                new Property(){Name = "SpecificNoteToken", Value = "", Modified=false },
                new Property(){Name = "NoteDesc", Value = "Shipment/Tracking Information" },
                new Property(){ Name = "NoteContent", Value = GetNoteContent() },
                new Property(){ Name = "CreatedBy", Value = GetCreatedBy() },
                new Property(){ Name = "UpdatedBy", Value = GetUpdatedBy() },
            };
            requestRow.Changes = new List<Change>() { changes };

            var refResult = sytelineCloudHelper.Post("SpecificNotes", requestRow);
            if (!refResult.IsSucceeded)
            {
                LogHelper.LogMessage("InsertSpecificNotes: API Call Failed", "", "InsertSpecificNotes");
                return 0;
            }

            var operationResultKz = JsonConvert.DeserializeObject<ResponseModel>(refResult.Message.ToString());
            if (operationResultKz == null || !operationResultKz.Success)
            {
                LogHelper.LogMessage("InsertSpecificNotes Failed", "", "InsertSpecificNotes");
                return 0;
            }

            LogHelper.LogMessage("Specific note has been inserted.", "", "InsertSpecificNotes");

            var refItem = operationResultKz.RefreshItems.FirstOrDefault();
            if (refItem != null)
            {
                var refProperty = refItem.Properties.FirstOrDefault(p => p.Name == "SpecificNoteToken");
                if (refProperty != null)
                {
                    specificNotesToken = Decimal.Parse(refProperty.Value);
                }
            }

            return specificNotesToken;
        }

        private string GetNoteContent()
        {
            string noteContent = "";
            if (shipRequest.IsMultiOrder)
            {
                var arrangedOrderIds = "Shipped together: ";
                foreach (var order in shipRequest.Orders)
                {
                    arrangedOrderIds += order.OrderId.TrimStart("0".ToCharArray()) + "/";
                }
                arrangedOrderIds = arrangedOrderIds.TrimEnd("/".ToCharArray());
                noteContent = arrangedOrderIds + Environment.NewLine;
            }

            string sParcels = shipResult.Parcels.Count > 1 ? " Parcels " : " Parcel ";
            if (shipRequest.Carrier == Carriers.CustomPackage.ToString())
            {
                sParcels = " " + shipResult.ShipmentInformation.PackagingType + (shipResult.Parcels.Count > 1 ? "s" : "");
            }

            var shipmentWeightUOM = shipResult.ShipmentInformation.ShipmentWeightUom;

            noteContent += shipResult.ShipmentInformation.Carrier + " " + shipResult.ShipmentInformation.ServiceName + "  " +
                shipResult.Parcels.Count + sParcels + " -- " + shipResult.ShipmentInformation.ShipDate + Environment.NewLine;
            foreach (var parcel in shipResult.Parcels)
            {
                noteContent += "Trk#: " + parcel.TrackingNumber + " -- " + parcel.ParActualWeight.Value + " " + shipmentWeightUOM +
                    Environment.NewLine;
            }

            if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsIncludeTrackingUrl)
            {
                if (shipRequest.IsFedExCrossBorderConsolidation)
                {
                    foreach (var shipmentParcel in shipResult.Parcels)
                    {
                        var trackingUrl = ShipmentTracker.GetTrackingURL(shipRequest.Carrier, shipmentParcel.TrackingNumber, "");
                        noteContent += trackingUrl + Environment.NewLine;
                    }
                }
                else
                {
                    noteContent += shipResult.ShipmentInformation.TrackingUrl + Environment.NewLine;
                }
            }

            return noteContent;
        }

        private void InsertObjectNotes(Guid refRowPointer, decimal specificNotesToken)
        {
            if (string.IsNullOrEmpty(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteHeaderToken))
            {
                return;
            }

            if (string.IsNullOrEmpty(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteType))
            {
                return;
            }

            var noteHeaderToken = Decimal.Parse(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteHeaderToken);
            if (specificNotesToken == 0)
            {
                return;
            }

            if (noteHeaderToken == 0)
            {
                return;
            }

            RequestModel requestRow = new RequestModel();
            Change changes = new Change();
            changes.Action = Actions.Insert;
            changes.UpdateLocking = UpdateLockings.Row;
            changes.Properties = new List<Property>()
            {
                new Property(){ Name = "SpecificNoteToken", Value = specificNotesToken.ToString() },
                new Property(){ Name = "NoteType", Value = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteType },
                new Property(){ Name = "NoteHeaderToken",Value = noteHeaderToken.ToString() },
                new Property(){ Name = "RefRowPointer", Value = refRowPointer.ToString() }
            };
            var createdBy = GetCreatedBy();
            var updatedBy = GetUpdatedBy();

            if (!string.IsNullOrEmpty(createdBy))
            {
                changes.Properties.Add(new Property() { Name = "CreatedBy", Value = GetCreatedBy() });
            }

            if (!string.IsNullOrEmpty(updatedBy))
            {
                changes.Properties.Add(new Property() { Name = "UpdatedBy", Value = GetUpdatedBy() });
            }

            requestRow.Changes = new List<Change>() { changes };

            var refResult = sytelineCloudHelper.Post("ObjectNotes", requestRow);
            if (!refResult.IsSucceeded)
            {
                LogHelper.LogMessage("InsertObjectNotes: API Call Failed", "", "InsertObjectNotes");
                return;
            }

            var operationResultKz = JsonConvert.DeserializeObject<ResponseModel>(refResult.Message.ToString());
            if (operationResultKz == null || !operationResultKz.Success)
            {
                LogHelper.LogMessage("InsertObjectNotes Failed", "", "InsertObjectNotes");
                return;
            }

            LogHelper.LogMessage("Object note has been inserted.", "", "InsertObjectNotes");
        }

        private Guid? GetRowPointer(string orderId)
        {
            Guid? refRowPointer = null;
            dynamic dbData;
            switch (Config.ERP.Syteline.Mode)
            {
                case SytelineConfigMode.TRO:

                    var transferOrderRepository = new Library.Repository.TRO.TransferOrderRepositoryDapper();
                    dbData = transferOrderRepository.GetTransferByOrderId(orderId);

                    break;
                case SytelineConfigMode.SRO:
                    var serviceOrderRepository = new Library.Repository.SRO.ServiceOrderRepositoryDapper();
                    dbData = serviceOrderRepository.GetSROByOrderId(orderId);

                    break;
                default:

                    var refOrderId = "";
                    if (Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip
                        && Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pack)
                    {
                        refOrderId = orderId.Split('-')[1];
                    }
                    else
                    {
                        refOrderId = orderId;
                    }

                    var customerOrderRepository = new Library.Repository.CO.CustomerOrderRepositoryDapper();
                    dbData = customerOrderRepository.GetCOByOrderId(refOrderId);

                    break;
            }

            if (dbData != null)
            {
                refRowPointer = dbData.RowPointer;
            }

            return refRowPointer;
        }

        private string GetCreatedBy()
        {
            var createdBy = "";
            if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsFixedCreatedBy)
            {
                createdBy = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.CreatedBy;
            }
            else
            {
                createdBy = FormulaHelper.GetStringResult(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.CreatedBy, this.shipRequest, this.shipResult);
            }
            return createdBy;

        }

        private string GetUpdatedBy()
        {
            var updatedBy = "";
            if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsFixedUpdatedBy)
            {
                updatedBy = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.UpdatedBy;
            }
            else
            {
                updatedBy = FormulaHelper.GetStringResult(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.UpdatedBy, this.shipRequest, this.shipResult);
            }
            return updatedBy;

        }

    }
}
