/*
 * Ships a request by exchanging files with the carrier instead of calling a service. ShipToCarrier
 * writes a request file named from the order id and request id into the configured IN folder and
 * keeps a copy under the application's Logs folder. It then blocks in ReportResults while
 * GetResults polls the OUT folder for the matching .out file. When that file appears, IsNoResult
 * seeds the shared shipResult from the request, ProcessOutFile overwrites fields from the reply,
 * and ArchiveOutFile moves the reply into the log folder. The result then goes to the results
 * reporter; a cancellation signal instead ends the wait with nothing reported.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace EvlaVia.Library.Shippers.FedEx_Alt
{
    /// <summary>
    /// One instance serves one ShipRequest, because the request file name, the reply file name and
    /// the polled result are all keyed to that request's order id and id.
    /// </summary>
    public class FedExAltShipper : Shipper
    {
        private CarrierServicesRepository carrierServiceRepository = new CarrierServicesRepository();

        /// <summary>
        /// Result shared by IsNoResult, ProcessOutFile and ReportResults; it starts as a fresh
        /// ShipResult and is filled in place only once an .out file is found, so its contents mean
        /// nothing before GetResults returns.
        /// </summary>
        private ShipResult shipResult = new ShipResult();

        /// <summary>
        /// The base constructor receives null for the dispatcher, which is stored afterwards
        /// instead; here it is only used to show the missing-path message on the UI thread.
        /// </summary>
        public FedExAltShipper(ShipRequest shipRequest, Dispatcher dispatcher) : base(shipRequest, null)
        {
            this.dispatcher = dispatcher;
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            LogHelper.TimeLogMessage("FedEx Alt File Creation start at " + DateTime.Now.ToString());
            string path = Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathIN;
            // Without the IN folder no file can be written, so the user is told on the UI thread
            // and false is returned before anything is created.
            if (string.IsNullOrWhiteSpace(path))
            {
                dispatcher.Invoke((System.Delegate)(System.Action)(() =>
                {
                    EvlaViaMessageBox.Show("File IN path should be configured.", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                }));
                return false;
            }

            // The same OrderId_Id stem is reused for the .out file that IsNoResult looks for and
            // ArchiveOutFile moves, e.g. order 5012 with request 7 writes 5012_7.in and waits for
            // 5012_7.out.
            string fileName = $"{shipRequest.ParentOrder.OrderId}_{shipRequest.Id}.in";
            FedExAltWriter writer = new FedExAltWriter();
            writer.Process(shipRequest, path + "/" + fileName);

            // copy file to log
            string directory = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\FedExAlt";
            // The log folder is created here on demand; ArchiveOutFile later moves the reply into
            // this same folder without creating it, so it relies on this step having run first.
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            // Overwrite is true, so sending the same request again replaces the earlier log copy
            // instead of throwing.
            File.Copy(path + "/" + fileName, directory + "/" + fileName, true);

            LogHelper.TimeLogMessage("FedEx Alt File Creation end at " + DateTime.Now.ToString());
            LogHelper.TimeLogMessage("-----------------------------------------------------------------------------------");

            // Blocks until a reply is processed or cancelShipment is signalled; shipped is only
            // set to true inside ReportResults, so after a cancelled wait this method returns
            // whatever shipped already held.
            ReportResults(cancelShipment);

            LogHelper.LogMessage("Shipment has been ended.", string.Empty, nameof(ShipToCarrier));

            return shipped;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            // GetResults returns null only when cancellation was signalled during polling; in that
            // case nothing is reported and shipped is left unchanged.
            shipResult = GetResults(cancelShipment);
            if (shipResult == null)
            {
                LogHelper.LogMessage("Ship Results are not found.", string.Empty, nameof(ReportResults));
                return;
            }

            // The count comes from the parcel list assigned from the request in IsNoResult,
            // overriding any count ProcessOutFile read from field 116 or 5004.
            shipResult.ShipmentInformation.NumberOfParcels = shipResult.Parcels.Count;
            shipResult.ShipmentInformation.Carrier = shipRequest.Carrier;
            // With at least one parcel, the first parcel's tracking number becomes the master;
            // with none, MasterTrackingNumber keeps its existing value.
            if (shipResult.Parcels.Count > 0)
            {
                shipResult.ShipmentInformation.MasterTrackingNumber = shipResult.Parcels.First().TrackingNumber;
            }
            resultsReporter.ReportResults(shipRequest, shipResult, null);
            LogHelper.LogMessage("Successful Shipment : Results have been successfully reported to ERP.", string.Empty, nameof(ReportResults));
            shipped = true;
        }

        /// <summary>
        /// Each pass waits up to two seconds for the cancel signal and then sleeps two more, so
        /// polling runs roughly every four seconds, and even a reply already waiting is picked up
        /// only after the first pass. If the OUT path is not configured, IsNoResult keeps returning
        /// true, so only cancellation ends the loop.
        /// </summary>
        public ShipResult GetResults(AutoResetEvent cancelShipment)
        {
            do
            {
                if (cancelShipment.WaitOne(2000, false))
                {
                    return null;
                }
                Thread.Sleep(2000);
            }
            while (IsNoResult());
            return shipResult;
        }

        /// <summary>
        /// Returns true while there is nothing to read yet; when the reply exists it also processes
        /// and moves it as a side effect, so a call that returns false consumes the file.
        /// </summary>
        private bool IsNoResult()
        {
            string path = Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathOUT;
            if (string.IsNullOrWhiteSpace(path))
            {
                LogHelper.LogMessage("File OUT path should be configured.", string.Empty, nameof(IsNoResult));
                return true;
            }

            // The pattern has no wildcards, so only the file with that exact name can match.
            string[] outFiles = Directory.GetFiles(path, $"{shipRequest.ParentOrder.OrderId}_{shipRequest.Id}.out");
            string outFile = outFiles.FirstOrDefault();
            if (outFile == null)
            {
                return true;
            }

            // The result starts from the request's ShipmentInformation, ShipTo and Parcels, so any
            // field the reply does not send keeps the request's value.
            shipResult.ShipmentInformation = shipRequest.ShipmentInformation;
            shipResult.ShipTo = shipRequest.ShipTo;
            shipResult.Parcels = shipRequest.Parcels;

            // The reply is read at its OUT location before the move; once moved it cannot be found
            // by a later poll.
            ProcessOutFile(outFile);
            ArchiveOutFile(outFile);

            return false;
        }

        /// <summary>
        /// Splits the reply on unquoted commas, so each item holds one quoted value followed by the
        /// next field's number. For 0,"120"11,"Acme, Inc"12,"Jo Smith"99,"" the items are 0,
        /// "120"11, "Acme, Inc"12, "Jo Smith"99 and "". The loop then pairs item i with item i+1,
        /// giving (11, Acme, Inc) and then (12, Jo Smith).
        /// </summary>
        private void ProcessOutFile(string file)
        {
            string outFileData = File.ReadAllText(file);
            string[] fields = SplitFields(outFileData);

            // Unless the first item is exactly 0 and the second begins with the quoted value
            // "120", the request is marked cancelled and parsing stops. IsNoResult still returns
            // false, so ReportResults still reports the request-seeded result.
            if (fields[0] != "0" || !fields[1].StartsWith("\"120\""))
            {
                shipRequest.IsCancelled = true;
                return;
            }

            // The loop stops one item early because each pair needs the following item, so the
            // last item only ever supplies a value. Field numbers are compared as exact strings,
            // and any number not listed below is ignored.
            for (int i = 1; i < fields.Length - 1; i++)
            {
                Tuple<string, string> tuple = GetFieldData(fields[i], fields[i + 1]);

                // Field 2 with any non-blank value marks the request cancelled and ends parsing,
                // so no field after it is applied.
                if (tuple.Item1.Trim() == "2" && !string.IsNullOrWhiteSpace(tuple.Item2))
                {
                    shipRequest.IsCancelled = true;
                    return;
                }

                // SHIP TO_data
                if (tuple.Item1 == "11") // Company
                {
                    shipResult.ShipTo.Company = tuple.Item2;
                }
                else if (tuple.Item1 == "12") // Attention
                {
                    shipResult.ShipTo.Attention = tuple.Item2;
                }
                else if (tuple.Item1 == "13") // Address1
                {
                    shipResult.ShipTo.Address1 = tuple.Item2;
                }
                else if (tuple.Item1 == "14") // Address2
                {
                    shipResult.ShipTo.Address2 = tuple.Item2;
                }
                else if (tuple.Item1 == "15") // City
                {
                    shipResult.ShipTo.City = tuple.Item2;
                }
                else if (tuple.Item1 == "16") // StateProvinceCounty
                {
                    shipResult.ShipTo.StateProvinceCounty = tuple.Item2;
                }
                else if (tuple.Item1 == "17") // PostalCode
                {
                    shipResult.ShipTo.PostalCode = tuple.Item2;
                }
                else if (tuple.Item1 == "18") // Telephone
                {
                    shipResult.ShipTo.Telephone = tuple.Item2;
                }
                else if (tuple.Item1 == "50") // CarrierCountryCode
                {
                    shipResult.ShipTo.CarrierCountryCode = tuple.Item2;
                }
                else if (tuple.Item1 == "118") // TaxIdNumber
                {
                    shipResult.ShipTo.TaxIdNumber = tuple.Item2;
                }
                else if (tuple.Item1 == "2944") // Address3
                {
                    shipResult.ShipTo.Address3 = tuple.Item2;
                }
                // Shipment Information Data
                else if (tuple.Item1 == "23") // CarrierFreightPayTerms
                {
                    shipResult.ShipmentInformation.CarrierFreightPayTerms = tuple.Item2;
                }
                else if (tuple.Item1 == "24") // ShipDate
                {
                    // A value that is not in yyyyMMdd form leaves ShipDate empty instead of
                    // keeping the request's date.
                    shipResult.ShipmentInformation.ShipDate = FormatDate(tuple.Item2);
                }
                else if (tuple.Item1 == "25") // Reference1
                {
                    shipResult.ShipmentInformation.Reference1 = tuple.Item2;
                }
                else if (tuple.Item1 == "26")
                {
                }
                else if (tuple.Item1 == "27") // IsCODStr
                {
                    shipResult.ShipmentInformation.IsCODStr = tuple.Item2;
                }
                else if (tuple.Item1 == "34") // ShipmentPublishedCharge
                {
                    // Charges arrive in hundredths, e.g. 1250 becomes 12.5; a value that does not
                    // parse leaves the request's charge in place.
                    if (double.TryParse(tuple.Item2, out double shipmentPublishedCharge))
                    {
                        shipResult.ShipmentInformation.ShipmentPublishedCharge = shipmentPublishedCharge / 100;
                    }
                }
                else if (tuple.Item1 == "35") // ShipmentAndHandlingPublishedCharge
                {
                    if (double.TryParse(tuple.Item2, out double shipmentAndHandlingPublishedCharge))
                    {
                        shipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge = shipmentAndHandlingPublishedCharge / 100;
                    }
                }
                else if (tuple.Item1 == "36") //ShipmentNegotiatedCharge
                {
                    if (double.TryParse(tuple.Item2, out double shipmentNegotiatedCharge))
                    {
                        shipResult.ShipmentInformation.ShipmentNegotiatedCharge = shipmentNegotiatedCharge / 100;
                    }
                }
                else if (tuple.Item1 == "37") // ShipmentAndHandlingNegotiatedCharge
                {
                    if (double.TryParse(tuple.Item2, out double shipmentAndHandlingNegotiatedCharge))
                    {
                        shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = shipmentAndHandlingNegotiatedCharge / 100;
                    }
                }
                else if (tuple.Item1 == "38") // Reference3
                {
                    shipResult.ShipmentInformation.Reference3 = tuple.Item2;
                }
                else if (tuple.Item1 == "70") // BillDutyTaxTo
                {
                    shipResult.ShipmentInformation.BillDutyTaxTo = tuple.Item2;
                }
                else if (tuple.Item1 == "71" || tuple.Item1 == "20") // FreightPayAccount
                {
                    // Either field 71 or field 20 sets the pay account; when both appear, the one
                    // later in the line wins.
                    shipResult.ShipmentInformation.FreightPayAccount = tuple.Item2;
                }
                else if(tuple.Item1 == "75") // ShipmentWeightUom
                {
                    shipResult.ShipmentInformation.ShipmentWeightUom = tuple.Item2;
                }
                else if (tuple.Item1 == "116" || tuple.Item1 == "5004") // NumberOfParcels
                {
                    // This count does not survive, because ReportResults replaces it with the
                    // parcel list's size.
                    shipResult.ShipmentInformation.NumberOfParcels = Convert.ToInt32(tuple.Item2);
                }
                else if (tuple.Item1 == "440") // IsResidentialStr
                {
                    shipResult.ShipmentInformation.IsResidentialStr = tuple.Item2;
                }
                else if (tuple.Item1 == "1200") // IsSundayPickupStr
                {
                    shipResult.ShipmentInformation.IsSundayPickupStr = tuple.Item2;
                }
                else if (tuple.Item1 == "1266") // IsSaturdayDelStr
                {
                    shipResult.ShipmentInformation.IsSaturdayDelStr = tuple.Item2;
                }
                else if (tuple.Item1 == "1274") // ServiceCode
                {
                    shipResult.ShipmentInformation.ServiceCode = tuple.Item2;
                }
                else if (tuple.Item1 == "2399") // DelConfirmationOption
                {
                    shipResult.ShipmentInformation.DelConfirmationOption = tuple.Item2;
                }
                else if (tuple.Item1 == "3021") // SpecialInstructionsForDelivery
                {
                    shipResult.ShipmentInformation.SpecialInstructionsForDelivery = tuple.Item2;
                }
            }
        }

        /// <summary>
        /// Quotes toggle an in-quotes state and stay in the pieces; only commas outside quotes
        /// split. The text after the last comma is always added, so empty input yields one empty
        /// item and a trailing comma yields an empty last item.
        /// </summary>
        private static string[] SplitFields(string data)
        {
            var parts = new System.Collections.Generic.List<string>();
            bool inQuotes = false;
            int start = 0;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == '"')
                {
                    inQuotes = !inQuotes;
                }
                else if (data[i] == ',' && !inQuotes)
                {
                    parts.Add(data.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(data.Substring(start));
            return parts.ToArray();
        }

        /// <summary>
        /// The field number is everything after the last quote of the earlier item, and the value
        /// is everything before the last quote of the next item with its remaining quotes removed.
        /// "Acme"12 with "Jo Smith"99 gives (12, Jo Smith); a next item without any quote is used
        /// unchanged.
        /// </summary>
        private Tuple<string, string> GetFieldData(string fieldNumber, string fieldValue)
        {
            fieldNumber = fieldNumber.Substring(fieldNumber.LastIndexOf("\"") + 1);

            if (fieldValue.LastIndexOf("\"") != -1)
            {
                fieldValue = fieldValue.Substring(0, fieldValue.LastIndexOf("\"")).Replace("\"", "");
            }

            return new Tuple<string, string>(fieldNumber, fieldValue);
        }

        /// <summary>
        /// Parses exactly eight yyyyMMdd digits with the invariant culture and rewrites them as
        /// yyyy-MM-dd; any other input yields an empty string.
        /// </summary>
        private string FormatDate(string inputDate)
        {
            DateTime parsedDate;
            string format = "yyyyMMdd";
            bool success = DateTime.TryParseExact(inputDate, format, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedDate);

            if (!success)
            {
                return ""; // Return empty string if parsing fails
            }

            return parsedDate.ToString("yyyy-MM-dd");
        }

        private void ArchiveOutFile(string file)
        {
            // The reply is moved into the log folder under its fixed name, and an older copy is
            // deleted first because File.Move throws when the destination already exists.
            string directory = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\FedExAlt";
            string filename = $"{shipRequest.ParentOrder.OrderId}_{shipRequest.Id}.out";
            string newPath = string.Format("{0}\\{1}", directory, filename);
            if (File.Exists(newPath))
            {
                File.Delete(newPath);
            }
            File.Move(file, newPath);
        }
    }
}
