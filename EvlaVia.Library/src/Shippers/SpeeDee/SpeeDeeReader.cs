/*
 * Builds a ship result for a finished shipment by reading the carrier's local Access database
 * (Speedeeship.mdb) over OLE DB, then saves it and reports it. ReportResults drives the flow.
 * GenerateShipResults first checks the configured paths. It then finds the shipment's master
 * barcode through a reference built from the request id and the license AID. Next it turns every
 * non-voided package row into a parcel with its charges, and finally fills the ship-to through
 * GetShipToAddress. GetVoidedList is a separate query that returns every voided barcode with its
 * master barcode. Each query opens its own helper with the connection string from
 * GetSpeeDeeConnectionString.
 */
using System;
using System.Data;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Shippers.SpeeDee
{
    public class SpeeDeeReader
    {
        /// <summary>
        /// Reporter that ReportResults uses to pass the saved result on.
        /// </summary>
        private ResultsReporter resultsReporter = new ResultsReporter();
        /// <summary>
        /// Both paths are read from configuration once, when the reader is constructed, so later
        /// configuration changes are not seen by an existing instance.
        /// </summary>
        private string speeDeeDirPath = Config.SystemSetup.AdminOptions.AutoStartup.SpeeDeePath;
        private string speeDeeDatabaseDirPath = Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeDatabaseDirPath;

        /// <summary>
        /// Reports the result of last execution
        /// </summary>
        public void ReportResults(ShipRequest shipRequest)
        {
            // If this throws, nothing is saved or reported, because GenerateShipResults logs the
            // exception and rethrows it.
            ShipResult shipResult = GenerateShipResults(shipRequest);
            // The parcel count is not set during generation, so it is taken here from the number
            // of charge rows turned into parcels.
            shipResult.ShipmentInformation.NumberOfParcels = shipResult.Parcels.Count;
            ShipResultRepository sr = new ShipResultRepository();
            // The result is saved under the request id before it is handed to the reporter.
            sr.SaveShipResult(shipRequest.Id, shipResult);
            resultsReporter.ReportResults(shipRequest, shipResult, null);
        }

        private ShipResult GenerateShipResults(ShipRequest shipRequest)
        {
            ShipResult dx = new ShipResult();
            try
            {
                // Parcels accumulates freight plus fuel surcharge, and Packages accumulates
                // handling charges, across all package rows.
                double Parcels = 0.00;
                double Packages = 0.00;
                string masterBarcode = string.Empty;
                string shipDate = string.Empty;

                // Throws before any connection is made if either path is blank or the database
                // file is missing.
                ValidateSpeeDeeFilePath();

                OledbClientHelper DB = new OledbClientHelper(GetSpeeDeeConnectionString());

                // SQL Query to Get Master Barcode
                string refNo = string.Format("{0}-{1}", shipRequest.Id, Config.License.CustomerPC.AID);
                // The reference has the form "<request id>-<AID>", for example "42-A7", and is
                // matched against Reference_4. Single quotes are doubled so the value stays one
                // SQL string literal.
                string qry = "Select PH.MasterBarCode From PendingReferences PR inner join  PendingHeader PH on PR.BarCode = PH.BarCode Where PR.Reference_4 = '" + refNo.Replace("'", "''") + "'";
                DataTable DT = DB.GetDataTable(qry);
                // With no matching reference, masterBarcode stays empty, and the charge and
                // ship-to queries then run against an empty master barcode.
                if (DT != null && DT.Rows.Count > 0)
                {
                    masterBarcode = DT.Rows[0][0].ToString();
                }

                // Voided packages are excluded, so their charges never reach the totals.
                string queryItem = "Select PC.* From PendingCharges PC inner join  PendingHeader PH on PC.BarCode = PH.BarCode Where PH.MasterBarCode= '" + masterBarcode.Replace("'", "''") + "' and PH.Void = false";
                DataSet ds = DB.GetData(queryItem);

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {

                    DataTable data = ds.Tables[0];
                    foreach (DataRow row in data.Rows)
                    {
                        Parcel parcel = new Parcel();
                        double freight = 0.00;
                        double fuelCharges = 0.00;
                        double handlingCharges = 0.00;
                        parcel.TrackingNumber = Convert.ToString(row["BarCode"]);
                        double fuelSurchargePerc = Convert.ToDouble(row["FuelSurchargePerc"]);
                        // Worked example: BasicRate 10, AOD_Charge 1, COD_Charge 2 and
                        // Declare_Charge 0.5 give freight 13.5. FuelSurchargePerc is multiplied in
                        // directly, so 0.1 adds 1.35 after rounding to two decimals, making
                        // fuelCharges 14.85. With PkgHandling 2, the parcel charge is 16.85.
                        freight = Convert.ToDouble(row["BasicRate"]) + Convert.ToDouble(row["AOD_Charge"] )+ Convert.ToDouble(row["COD_Charge"])+ Convert.ToDouble(row["Declare_Charge"]);
                        double fuelCharge = Math.Round((freight * fuelSurchargePerc), 2);
                        fuelCharges = freight + fuelCharge;
                        handlingCharges = Convert.ToDouble(row["PkgHandling"]);
                        parcel.ParPublishedCharge = fuelCharges + handlingCharges;
                        parcel.ParActualWeight = Convert.ToDouble(row["Weight"]);
                        dx.Parcels.Add(parcel);
                        Packages += handlingCharges;
                        Parcels += fuelCharges;
                        // The ship date comes from whichever row the loop reads last.
                        shipDate = row["ShipDate"].ToString();
                    }
                }

                // ShipInformation
                dx.ShipmentInformation.MasterTrackingNumber = masterBarcode;
                // Negotiated and published charges are both the fuel-inclusive freight sum. The
                // "AndHandling" totals add the summed handling charges, so no separate negotiated
                // rate is taken from the database.
                dx.ShipmentInformation.ShipmentNegotiatedCharge = Parcels;
                dx.ShipmentInformation.ShipmentPublishedCharge = Parcels;
                dx.ShipmentInformation.ShipmentAndHandlingPublishedCharge = Parcels + Packages;
                dx.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = Parcels + Packages;
                dx.ShipmentInformation.ParentOrderId = shipRequest.ParentOrder.OrderId;
                dx.ShipmentInformation.ServiceCode = shipRequest.ShipmentInformation.ServiceCode;
                dx.ShipmentInformation.ServiceName = shipRequest.CarrierService.ServiceName;
                dx.ShipmentInformation.ShipmentWeightUom = "lbs";

                // The date is normalized to MM/dd/yyyy. When it is empty or cannot be parsed with
                // the current culture, today's date is used instead.
                if (string.IsNullOrWhiteSpace(shipDate))
                    dx.ShipmentInformation.ShipDate = DateTime.Now.ToString("MM/dd/yyyy");
                else
                {
                    if (DateTime.TryParse(shipDate, out DateTime shipDt))
                        dx.ShipmentInformation.ShipDate = shipDt.ToString("MM/dd/yyyy");
                    else
                        dx.ShipmentInformation.ShipDate = DateTime.Now.ToString("MM/dd/yyyy");
                }

                dx.ShipmentInformation.FreightPayTerms = "Sender";

                // Ship-to is filled last. Errors there are swallowed inside GetShipToAddress and
                // never abort the result.
                GetShipToAddress(masterBarcode, shipRequest, dx);
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so ReportResults neither saves nor reports
                // a partial result.
                LogHelper.LogMessage("Exception at SpeeDeeReader > GenerateShipResults() method: " + ex.Message, "", "GenerateShipResults");
                throw ex;
            }
            return dx;
        }

        /// <summary>
        /// Finds Ship To address
        /// </summary>
        /// <param name="masterBarCode"></param>
        /// <param name="shipRequest"></param>
        /// <param name="shipResult"></param>
        private void GetShipToAddress(string masterBarCode, ShipRequest shipRequest, ShipResult shipResult)
        {

            try
            {
                OledbClientHelper DB = new OledbClientHelper(GetSpeeDeeConnectionString());

                // TOP 1 limits the loop below to at most one row. A null master barcode is treated
                // as an empty string.
                string queryItem = "Select TOP 1 PS.* From PendingShipTo PS inner join  PendingHeader PH on PS.BarCode = PH.BarCode Where PH.MasterBarCode= '" + (masterBarCode ?? "").Replace("'", "''") + "' and PH.Void = false";
                DataSet ds = DB.GetData(queryItem);

                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataTable data = ds.Tables[0];
                    foreach (DataRow row in data.Rows)
                    {
                        shipResult.ShipTo.Attention = row["Attention"].ToString();
                        shipResult.ShipTo.Company = row["ShipName"].ToString();
                        shipResult.ShipTo.Address1 = row["Address1"].ToString();
                        shipResult.ShipTo.Address2 = row["Address2"].ToString();
                        shipResult.ShipTo.City = row["City"].ToString();
                        shipResult.ShipTo.StateProvinceCounty = row["State"].ToString();
                        shipResult.ShipTo.PostalCode = row["Zip"].ToString();
                        shipResult.ShipTo.Telephone = row["Phone"].ToString();
                    }
                }
                else
                {
                    // When no ship-to row exists for the shipment, the request's own ship-to
                    // address is used.
                    shipResult.ShipTo = shipRequest.ShipTo;
                }
            }
            catch (Exception ex)
            {
                // Any failure also falls back to the request's ship-to. The error is only logged,
                // so result generation continues.
                shipResult.ShipTo = shipRequest.ShipTo;
                LogHelper.LogMessage(ex.ToString(), "", "GetShipToAddress");
            }
        }

        /// <summary>
        /// Gets the list of voided barcodes for this trip
        /// </summary>
        public DataTable GetVoidedList()
        {
            // If an exception is thrown, callers get this empty table; otherwise they get whatever
            // GetDataTable returns.
            DataTable dt = new DataTable();
            try
            {
                ValidateSpeeDeeFilePath();

                OledbClientHelper DB = new OledbClientHelper(GetSpeeDeeConnectionString());

                // The query is not limited to one shipment. It returns all voided rows, with the
                // columns renamed to the ship-result field names.
                string qry = "Select Barcode as TrackingNumber, MasterBarcode as MasterTrackingNumber From PendingHeader Where Void = true";

                dt = DB.GetDataTable(qry);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "GetVoidedList");
            }
            return dt;
        }

        #region Helpers
        /// <summary>
        /// Waits until LastPkg.ini in the application directory can be opened, then reads the given
        /// key from the "[Last Package]" section.
        /// </summary>
        private string ReadLastIniValue(string key)
        {
            string keyValue = "";
            string lastPkgPath = Utils.FormatPath(speeDeeDirPath) + "LastPkg.ini";

            FileHelper.WaitForFileToBeAccessable(lastPkgPath);
            IniReader ir = new IniReader(lastPkgPath);
            keyValue = ir.IniReadValue("[Last Package]", key);
            return keyValue;
        }

        private string GetSpeeDeeConnectionString()
        {
            string version = "Microsoft.Jet.OLEDB.4.0";
            // The ACE provider is chosen only when both the OS and the process are 64-bit, because
            // the Jet 4.0 OLE DB provider is 32-bit only.
            if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess)
            {
                version = "Microsoft.ACE.OLEDB.12.0";
            }
            // The directory returned by Utils.FormatPath is joined directly with the database file
            // name.
            return string.Format("Provider={0};Data Source={1}Speedeeship.mdb;Persist Security Info=false;", version, Utils.FormatPath(speeDeeDatabaseDirPath));
        }

        /// <summary>
        /// The checks run in order: application directory, database directory, then whether the
        /// database file exists. The first failure throws, so only one message is reported.
        /// </summary>
        private void ValidateSpeeDeeFilePath()
        {
            if (string.IsNullOrWhiteSpace(speeDeeDirPath))
                throw new Exception("Spee Dee App directory path cannot be blank, please set its value in config manager.");

            if (string.IsNullOrWhiteSpace(speeDeeDatabaseDirPath))
                throw new Exception("Database directory path cannot be blank, please set its value in config manager.");

            if (!System.IO.File.Exists(Utils.FormatPath(speeDeeDatabaseDirPath) + "Speedeeship.mdb"))
                throw new System.IO.FileNotFoundException("Spee Dee database didn't find on given path.");
        }
        #endregion
    }
}
