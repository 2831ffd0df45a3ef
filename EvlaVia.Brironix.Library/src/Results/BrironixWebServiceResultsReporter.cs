/*
 * Turns a shipping result into a Brironix freight response and delivers it as XML. ReportResults
 * stores the request, result and dispatcher in fields, then blocks while ComposeResult builds a
 * FreightInfoResponseDataSet. The dataset has one carton row holding shipment-level date, weight,
 * ship via and charges, plus one tracking row per result parcel. Each tracking row is paired by
 * position with the request parcel at the same index to pick up ERP ids. The serialized XML is
 * always logged, and it is also sent through the SignalR hub proxy when the connection is up.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Client;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Brironix.Datasets;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.Brironix.Library.Results
{
    public class BrironixWebServiceResultsReporter
    {
        /// <summary>
        /// These fields are set by ReportResults before composing, so ComposeResult reads the
        /// values from the most recent call.
        /// </summary>
        ShipResult shipResult;
        ShipRequest shipRequest;
        Dispatcher dispatcher;

        public void ReportResults(ShipRequest shipRequest, ShipResult shipResult, Dispatcher dispatcher)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            this.dispatcher = dispatcher;
            try
            {
                DoReportResults();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void DoReportResults()
        {
            LogHelper.LogMessage("--------------------------------- Reporting Results to Brironix started ------------------------", "", "DoReportResults");
            // This waits synchronously for the async compose-and-send step.
            // GetAwaiter().GetResult() rethrows a hub failure as the original exception rather
            // than wrapping it in an AggregateException.
            this.ComposeResult().GetAwaiter().GetResult();
            LogHelper.LogMessage("--------------------------------- Reporting Results to Brironix ended ------------------------", "", "DoReportResults");
        }

        private async Task ComposeResult()
        {
            FreightInfoResponseDataSet dsOut = new FreightInfoResponseDataSet();
            var freightCarton = dsOut.FreightCartonResponse.NewFreightCartonResponseRow();
            freightCarton.ErrorFlag = false;
            freightCarton.ErrorMessage = "";
            freightCarton.TransactionNumber = "";
            DateTime dtFreightCarton;
            // If the ship date text does not parse, ShipDate is simply left unassigned on the row.
            if (DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out dtFreightCarton))
            {
                freightCarton.ShipDate = dtFreightCarton;
            }
            freightCarton.OtherAmount = 0;

            // Missing weight and charge values fall back to zero so every numeric column gets a
            // value. Values that are present go through Convert.ToDecimal.
            if (shipResult.ShipmentInformation.ShipRoundedWeight != null)
            {
                freightCarton.DimWeight = Convert.ToDecimal(shipResult.ShipmentInformation.ShipRoundedWeight);
            }
            else
            {
                freightCarton.DimWeight = 0;
            }
            // The ship via code comes from the request's parent order, not from the shipping
            // result.
            freightCarton.FreightedShipVia = shipRequest.ParentOrder.ShipViaCode;
            if (shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge != null)
            {
                freightCarton.DiscountFreightAmount = Convert.ToDecimal(shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge);
            }
            else
            {
                freightCarton.DiscountFreightAmount = 0;
            }
            if (shipResult.ShipmentInformation.ErpFreightCharge != null)
            {
                freightCarton.PublishedFreightAmount = Convert.ToDecimal(shipResult.ShipmentInformation.ErpFreightCharge);
            }
            else
            {
                freightCarton.PublishedFreightAmount = 0;
            }
            dsOut.FreightCartonResponse.Rows.Add(freightCarton);
            // The index i pairs each result parcel with the request parcel at the same position.
            int i = 0;
            foreach (Parcel parcel in shipResult.Parcels)
            {
                var cartontracking = dsOut.FreightCartonResponseTracking.NewFreightCartonResponseTrackingRow();
                // For example, with 3 result parcels and 2 request parcels, the first two rows
                // take PackID and CaseNum from request parcels 0 and 1. The third row falls back
                // to its own parcel Id and an empty CaseNum.
                if (shipRequest.Parcels.Count > i)
                {
                    Parcel parcel1 = shipRequest.Parcels.ElementAt(i);
                    // The ERP package id must convert to an Int32. Otherwise the conversion throws
                    // and the whole report stops.
                    cartontracking.PackID = Convert.ToInt32(parcel1.ERPPackageId);
                    if (!string.IsNullOrWhiteSpace(parcel1.ERPShipmentId))
                    {
                        cartontracking.CaseNum = parcel1.ERPShipmentId;
                    }
                    else
                    {
                        cartontracking.CaseNum = "";
                    }
                }
                else
                {
                    cartontracking.PackID = Convert.ToInt32(parcel.Id);
                    cartontracking.CaseNum = "";
                }
                // Every tracking row is tagged as a sales shipment, whichever branch supplied its
                // ids.
                cartontracking.ShipmentType = "SALES";
                cartontracking.TrackingNumber = parcel.TrackingNumber;
                if (parcel.ParPublishedCharge != null)
                {
                    cartontracking.PublishedFreightAmt = Convert.ToDecimal(parcel.ParPublishedCharge);
                }
                else
                {
                    cartontracking.PublishedFreightAmt = 0;
                }
                if (parcel.ParNegRatesCharge != null)
                {
                    cartontracking.DiscountFreightAmt = Convert.ToDecimal(parcel.ParNegRatesCharge);
                }
                else
                {
                    cartontracking.DiscountFreightAmt = 0;
                }
                dsOut.FreightCartonResponseTracking.Rows.Add(cartontracking);
                i++;
            }
            // Putting the order id in the name keeps each order's output XML logged under its own
            // file name.
            string fileName = "EvlaViaBrironix_Out_" + shipRequest.ParentOrder.OrderId + ".xml";
            string xmlInfo = EvlaVia.Helpers.Utils.SerializeObject(dsOut, typeof(FreightInfoResponseDataSet));
            LogHelper.LogMessage(xmlInfo, fileName, "ComposeResult");
            // Sending needs a proxy, a connection and the Connected state. In any other case the
            // XML is only logged and the method returns normally.
            if (Config.HubProxy != null && Config.Connection != null && Config.Connection.State == ConnectionState.Connected)
            {
                try
                {
                    // ConfigureAwait(false) lets the continuation run without the captured
                    // context, so the blocking wait in DoReportResults does not need that context
                    // to be free.
                    await Config.HubProxy.Invoke("SendOutputFile", xmlInfo, false, Config.ERP.Brironix.StationId).ConfigureAwait(false);
                    LogHelper.LogMessage("SendOutputFile succeeded", fileName, "ComposeResult");
                }
                catch (Exception hubEx)
                {
                    LogHelper.LogMessage("SendOutputFile FAILED: " + hubEx, fileName, "ComposeResult");
                    // After logging, the original exception propagates through DoReportResults to
                    // the ReportResults caller.
                    throw;
                }
            }
            else
            {
                // The log shows "null" when the proxy or the connection is missing; otherwise it
                // shows the current connection state.
                LogHelper.LogMessage("SendOutputFile SKIPPED — HubProxy state: " + (Config.HubProxy == null || Config.Connection == null ? "null" : Config.Connection.State.ToString()), fileName, "ComposeResult");
            }
        }

        /// <summary>
        /// Reads the XML text into an instance of type t with XmlSerializer. Setting XmlResolver to
        /// null stops the reader from resolving external references while parsing.
        /// </summary>
        private object DeserializeXml(string xml, Type t)
        {
            object obj;
            XmlSerializer x = new XmlSerializer(t);
            using (StringReader sr = new StringReader(xml))
            {
                using (XmlTextReader xr = new XmlTextReader(sr))
                {
                    xr.XmlResolver = null;
                    obj = x.Deserialize(xr);
                }
            }
            return obj;
        }
    }
}
