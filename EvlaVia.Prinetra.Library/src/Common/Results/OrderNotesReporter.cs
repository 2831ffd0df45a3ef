/*
 * Writes one "Shipment Tracking" note per distinct sales order after a shipment. Report stores the
 * request and result in fields, then calls InsertOrderNotes, which checks the license and
 * configuration before inserting anything. GetNoteContent reads those same fields to build the
 * text. Any exception inside is logged and swallowed, so a failed note never fails the shipment.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Prinetra.Library.API.Repository;
using EvlaVia.Prinetra.Library.Common.Models;
using EvlaVia.Prinetra.Library.Repository;

namespace EvlaVia.Prinetra.Library.Common.Results
{
    public class OrderNotesReporter
    {
        HdrNotepadRepository hdrNotepadRepository = new HdrNotepadRepository();
        HdrNotepadApiRepository hdrNotepadApiRepository = new HdrNotepadApiRepository();
        NotepadClassRepository notepadClassRepository = new NotepadClassRepository();
        private ShipResult shipResult;
        private ShipRequest shipRequest;
        /// <summary>
        /// Must run before InsertOrderNotes or GetNoteContent, because both read the shipRequest
        /// and shipResult fields set here.
        /// </summary>
        internal async Task Report(ShipRequest shipRequest, ShipResult shipResult)
        {
            LogHelper.LogMessage("-- Reporting Order notes to EVMETEC --", "", "Report");
            try
            {
                this.shipResult = shipResult;
                this.shipRequest = shipRequest;
                await InsertOrderNotes();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"Error in OrderNotesReporter: {ex}", "", "Report");
            }
        }

        private async Task InsertOrderNotes()
        {

            bool isEVMETEC = Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Prinetra);
            bool isP21Cloud = Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.P21Cloud);
            bool isUpdateNotes = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsUpdateNotesIndex;
            // With the Prinetra ERP name and note updating turned off in shipment processing
            // options, nothing is written.
            if (!isUpdateNotes && isEVMETEC)
            { 
               return;
            }

            // A P21Cloud license also stops here, before any note is built.
            if (isP21Cloud)
            {
                return;
            }

            LogHelper.LogMessage("Order Notes Reporter Starts", "", "InsertOrderNotes");

            if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Prinetra))
            {
                notepadClassRepository.InsertEvlaViaClass();
                LogHelper.LogMessage($"notepad_class inserted", "", "InsertOrderNotes");

            }

            // Distinct removes repeated sales orders, so a multi-order shipment that lists one
            // order several times still gets a single note.
            var lstOrderNumbers = shipRequest.Orders.Select(p => p.SalesOrder).Distinct().ToList();
            // The loop stops at the first failed insert. Orders after that point get no note, and
            // the "Ends" log line is not written.
            foreach (var orderNo in lstOrderNumbers)
            {
                OrderNotesModel orderNote = new OrderNotesModel();
                orderNote.SalesOrder = orderNo;
                orderNote.NoteTopic = "Shipment Tracking";
                orderNote.NoteContent = GetNoteContent();
                if (isEVMETEC)
                {
                    bool isSuccess = hdrNotepadRepository.InsertNote(orderNote);
                    if (!isSuccess)
                    {
                        LogHelper.LogMessage("Order Notes got interrupted.", "", "InsertOrderNotes");
                        return;
                    }
                }
                else if (isP21Cloud)
                {
                    var isSuccess = await hdrNotepadApiRepository.InsertNote(orderNote);
                    if (!isSuccess)
                    {
                        LogHelper.LogMessage("Order Notes got interrupted.", "", "InsertOrderNotes");
                        return;
                    }
                }
             
            }
           

            LogHelper.LogMessage("Order Notes Reporter Ends.", "", "InsertOrderNotes");
        }

        /// <summary>
        /// Builds the note text. An optional "Shipped together" line comes first, then a carrier,
        /// service, parcel-count and ship-date line. Next comes one line per parcel with its
        /// tracking number and actual weight, and finally the tracking link or links.
        /// </summary>
        private string GetNoteContent()
        {
            string returnString = "";
            if (shipRequest.IsMultiOrder)
            {
                returnString = "Shipped together: " + shipRequest.ShipmentInformation.MultiOrderId + Environment.NewLine;
            }

            // For example, two parcels give " Parcels " and one gives " Parcel ". For Purolator_C
            // the packaging type is used instead, so "Pak" with two parcels gives " Paks".
            string parcelString = shipResult.Parcels.Count > 1 ? " Parcels " : " Parcel ";
            if (shipRequest.Carrier == Carriers.Purolator_C.ToString())
            {
                parcelString = $" {shipResult.ShipmentInformation.PackagingType}" + (shipResult.Parcels.Count > 1 ? "s" : "");
            }
            var labelUom = shipResult.ShipmentInformation.ShipmentWeightUom;
            returnString += $"{shipRequest.Carrier} {shipResult.ShipmentInformation.ServiceName}  {shipResult.Parcels.Count}{parcelString} -- {shipResult.ShipmentInformation.ShipDate}" + Environment.NewLine;
            foreach (Parcel parcel in shipResult.Parcels)
            {
                // A parcel without its own tracking number falls back to the shipment's master
                // tracking number.
                string TrkNumber = shipResult.ShipmentInformation.MasterTrackingNumber;
                if (!string.IsNullOrEmpty(parcel.TrackingNumber))
                    TrkNumber = parcel.TrackingNumber;

                returnString += $"Trk#: {TrkNumber} -- {parcel.ParActualWeight.Value} {labelUom}{Environment.NewLine}";
            }

            // FedEx cross-border consolidation adds a tracking URL for each parcel, each on a new
            // line. Otherwise the shipment's single tracking URL is appended right after the last
            // parcel line.
            if (shipRequest.IsFedExCrossBorderConsolidation)
            {
                foreach (Parcel parcel in shipResult.Parcels)
                {
                    var trackingUrl = ShipmentTracker.GetTrackingURL(shipRequest.Carrier, parcel.TrackingNumber, "");
                    returnString += Environment.NewLine + trackingUrl;
                }
            }
            else
            {
                returnString += shipResult.ShipmentInformation.TrackingUrl;
            }

            return returnString;
        }
    }
}
