/*
 * Ships a request through a modal response window and reports what it returns. ShipToCarrier
 * checks the API credentials and label printer settings, shows the window, copies its shipResult
 * into dx and reports dx. The constructor also creates an embedded browser window on the UI thread
 * and builds a shipment id from the license AID, the current date and the request id.
 * ShipmentLoaded drives that browser through a login and then a shipment search.
 * dispatcherTimer_Tick polls an FTP server for a delimited output file, rebuilds dx from the lines
 * carrying the shipment id, and reports it through the same ReportResults.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.WPF.UserControls.Windows;
using EvlaVia.WPF.UserControls.Windows.Carriers.PurolatorC;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Threading;

namespace EvlaVia.Library.Shippers.Purolator_C
{
    /// <summary>
    /// The main path is the response window; the browser, timer and FTP members fill dx from the
    /// carrier's output file instead, sharing shipmentId, dx and cancelShipment with it.
    /// </summary>
    public class PurolatorCShipper : Shipper
    {
        private readonly Window workstationWindow;

        /// <summary>
        /// Created on the dispatcher's thread, since WPF windows belong to the thread that creates
        /// them; its NavigationCompleted callback and its Timer drive the browser path.
        /// </summary>
        private WebView2Window browserWindow;

        private PurolatorCWriter purolatorCWriter = new PurolatorCWriter();

        private PurolatorCReader purolatorCReader = new PurolatorCReader();

        /// <summary>
        /// Its url is the page ShipmentLoaded compares against to decide whether to fill in the
        /// login form.
        /// </summary>
        private Common.Models.Carrier.CarrierResponseModel result;

        /// <summary>
        /// Kept so that dispatcherTimer_Tick can pass it to ReportResults; it is assigned at the
        /// end of ShipToCarrier.
        /// </summary>
        private AutoResetEvent cancelShipment;

        /// <summary>
        /// Together with isShipping, this turns ShipmentLoaded into two steps: the first completed
        /// navigation logs in, the second submits the shipment search, and later navigations do
        /// nothing.
        /// </summary>
        private bool isLoggedIn = false;

        private bool isShipping = false;

        /// <summary>
        /// These settings are read from configuration when the shipper is constructed, so later
        /// configuration changes do not reach an existing instance.
        /// </summary>
        private string serverAddress = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.ServerIp;

        private string userName = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.UserID;

        private string pwd = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.Password;

        private string ftpHost = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.FtpHost;

        private string ftpUser = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.FtpUserName;

        private string ftpPwd = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.FtpPassword;

        private string ftpDirectory = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.FtpDirectoryPath;

        /// <summary>
        /// The key that output-file lines must contain for dispatcherTimer_Tick to use them.
        /// </summary>
        private string shipmentId = string.Empty;

        public PurolatorCShipper(ShipRequest shipRequest, Dispatcher dispatcher, Window workstationWindow) : base(shipRequest, dispatcher)
        {
            this.dispatcher = dispatcher;
            this.workstationWindow = workstationWindow;
            // Joins the AID, the date as eight MMddyyyy digits and the request id with no
            // separators, e.g. AID AB1 and request 42 give AB1, then the eight digits, then 42.
            this.shipmentId = $"{Config.License.CustomerPC.AID}{DateTime.Now.ToString("MMddyyyy")}{shipRequest.Id}";
            // Invoke runs synchronously, so browserWindow exists and its callback is wired when
            // the constructor returns.
            this.dispatcher.Invoke((System.Action)(() =>
            {
                browserWindow = new WebView2Window();
                browserWindow.NavigationCompleted = ShipmentLoaded;
            }));
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            LogHelper.LogMessage("PurolatorShipper.Ship() method called.", string.Empty, "ShipToCarrier");
            // Each missing setting throws instead of returning false, so the caller must handle
            // the exception; an empty printer resource value is taken to mean the configured
            // printer is no longer available.
            if (string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.PurolatorC.ApiKey) || string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.PurolatorC.Password) || string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.PurolatorC.UserToken))
            {
                throw new Exception("Missing Purolator API credentials; unable to proceed. Configuration is required to continue.");
            }
            if (string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.PurolatorC.LabelPrinter) || string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.PurolatorC.LabelFormat))
            {
                throw new Exception("Please setup the Purolator API label printer and/or label format first to proceed. Configuration is required to continue.");
            }
            if (EvlaViaResourceHelper.GetResourceValue("Printer", Config.SystemSetup.CarrierOptions.PurolatorC.LabelPrinter) == string.Empty)
            {
                throw new Exception("The configured label printer of Purolator API does not exists anymore. Please setup the label printer again.");
            }
            PurolatorCShipResponseWindow purolatorShipResponseWindow = new PurolatorCShipResponseWindow(base.shipRequest);
            // ShowDialog blocks until the window closes, and the window's shipResult then becomes
            // dx.
            purolatorShipResponseWindow.ShowDialog();
            dx = purolatorShipResponseWindow.shipResult;
            // A blank master tracking number marks the request cancelled, but dx is still reported
            // and true is returned either way.
            if (string.IsNullOrWhiteSpace(dx.ShipmentInformation.MasterTrackingNumber))
                shipRequest.IsCancelled = true;
            ReportResults(cancelShipment);
            // The event is stored after reporting, so only later timer ticks can see it.
            this.cancelShipment = cancelShipment;
            return true;
        }

        private async void ShipmentLoaded()
        {
            if (!isLoggedIn)
            {
                // On the login page this fills the username and password and submits; on any other
                // page it sends the browser to the warehouse page on the configured server.
                // JavaScriptStringEncode escapes the credentials so that quotes in them cannot
                // break the script string.
                string loginScript = "if (window.location.href == '" + result.url + "'){document.querySelector('#username').value = '" + HttpUtility.JavaScriptStringEncode(userName) + "';document.querySelector('#password').value = '" + HttpUtility.JavaScriptStringEncode(pwd) + "';document.querySelector('input[type=submit]').click();} else{window.location.href = 'http://" + serverAddress + "/ship/warehouse/warehouse.php';}";
                await browserWindow.ExecuteScript(loginScript);
                isLoggedIn = true;
            }
            else if (!isShipping)
            {
                // Puts shipmentId into the shipment box and clicks the shipment link; isShipping
                // then stops any further navigation from resubmitting.
                string pageQueryScript = "document.querySelector('#shipment').value = '" + shipmentId + "';document.querySelector('#shipment_number_link').click();";
                await browserWindow.ExecuteScript(pageQueryScript);
                isShipping = true;
            }
        }

        /// <summary>
        /// Ticks every four seconds; the handler stops the timer on entry and restarts it only when
        /// it has to try again.
        /// </summary>
        private void StartTimer()
        {
            browserWindow.Timer = new System.Windows.Threading.DispatcherTimer();
            browserWindow.Timer.Tick += dispatcherTimer_Tick;
            browserWindow.Timer.Interval = new System.TimeSpan(0, 0, 4);
            browserWindow.Timer.Start();
        }

        private async void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (browserWindow.Timer == null)
                return;

            // Stopping first keeps a new tick from starting while this one awaits the download.
            browserWindow.Timer.Stop();
            string outputFilePath = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.OutputFilePath;
            string delimiter = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.OutputFileDelimiter;
            string extension = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.OutputFileType;
            // The file name is PSS, then the month and day digits, then the configured extension,
            // so it changes daily.
            string filename = "PSS" + DateTime.Now.ToString("MMdd") + "." + extension;
            string filePath = Path.Combine(outputFilePath, filename);
            bool isValidFtp = Utils.IsValidFtp(ftpHost, ftpUser, ftpPwd);
            // When the FTP check fails, the timer stays stopped, so polling ends after the
            // message.
            if (!isValidFtp)
            {
                dispatcher.Invoke((System.Action)(() =>
                {
                    LogHelper.LogMessage("FTP connection is invalid, please check.", string.Empty, "dispatcherTimer_Tick");
                    EvlaViaMessageBox.Show("FTP connection is invalid, please check.");
                }));
                return;
            }
            // Download errors are only logged inside the method, so the File.Exists check below
            // decides whether to retry.
            await DownloadEssOutputFileAsync(filename, outputFilePath);
            if (!File.Exists(filePath))
            {
                browserWindow.Timer.Start();
                return;
            }
            // The setting may be the word TAB in any letter case, which becomes a tab character.
            if (delimiter.ToUpper() == "TAB")
            {
                delimiter = "\t";
            }
            dx = new ShipResult();
            int numberOfParcels = 0;
            string[] lines = File.ReadAllLines(filePath);
            // A file with one line or none counts as not yet written, and polling continues.
            if (lines.Length <= 1)
            {
                browserWindow.Timer.Start();
                return;
            }
            // A delimiter on both sides means the id must be a whole field, not part of a longer
            // value.
            string[] result = (from x in lines
                               where x.Contains(delimiter + shipmentId + delimiter)
                               select x).ToArray();
            if (result.Length == 0)
            {
                browserWindow.Timer.Start();
                return;
            }
            LogHelper.LogMessage("ESS output file has data written there.", string.Empty, "dispatcherTimer_Tick");
            foreach (string line in result)
            {
                // Split treats each character of the delimiter separately, so a multi-character
                // delimiter splits on any of its characters.
                string[] data = line.Split(delimiter.ToCharArray());
                // An S line carries the shipment summary and its first parcel, and each P line
                // adds one more parcel. Columns are fixed positions: column 72 feeds all four
                // charge fields, and column 37 supplies both the dim and the rounded weight.
                if (data[0].ToUpper() == "S")
                {
                    dx.ShipmentInformation.Carrier = data[2];
                    dx.ShipmentInformation.ServiceName = data[31];
                    dx.ShipmentInformation.IsVoidIndicator = false;
                    dx.ShipTo.Attention = data[4];
                    dx.ShipTo.Company = data[5];
                    dx.ShipTo.Address1 = data[6];
                    dx.ShipTo.Address2 = data[7];
                    dx.ShipTo.Address3 = data[8];
                    dx.ShipTo.City = data[9];
                    dx.ShipTo.StateProvinceCounty = data[10];
                    dx.ShipTo.PostalCode = data[11];
                    dx.ShipTo.Telephone = data[13];
                    dx.ShipTo.TaxIdNumber = data[17];
                    dx.ShipmentInformation.Reference1 = data[19];
                    dx.ShipmentInformation.Reference2 = data[20];
                    dx.ShipmentInformation.Reference3 = data[21];
                    dx.ShipmentInformation.Reference4 = data[22];
                    dx.ShipmentInformation.Reference5 = data[23];
                    dx.ShipmentInformation.ShipDate = data[25];
                    dx.ShipmentInformation.MasterTrackingNumber = data[36];
                    dx.ShipmentInformation.ShipDimWeight = Convert.ToDouble(data[37]);
                    dx.ShipmentInformation.ShipActualWeight = Convert.ToDouble(data[87]);
                    dx.ShipmentInformation.ShipRoundedWeight = Convert.ToDouble(data[37]);
                    dx.ShipmentInformation.ShipmentNegotiatedCharge = Convert.ToDouble(data[72]);
                    dx.ShipmentInformation.ShipmentPublishedCharge = Convert.ToDouble(data[72]);
                    dx.ShipmentInformation.ShipmentAndHandlingPublishedCharge = Convert.ToDouble(data[72]);
                    dx.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = Convert.ToDouble(data[72]);
                    dx.ShipmentInformation.CarrierFreightPayTerms = data[30];
                    dx.ShipmentInformation.InsuredValueCharge = Convert.ToDouble(data[28]);
                    dx.ShipmentInformation.ServiceType = "Parcel";
                    // A non-numeric column 131 leaves numberOfParcels at 0, which sends the count
                    // to the parcel list below.
                    if (int.TryParse(data[131], out numberOfParcels))
                    {
                        numberOfParcels = Convert.ToInt32(data[131]);
                    }

                    Parcel parcel = new Parcel();
                    parcel.ParDimWeight = Convert.ToDouble(data[38]);
                    parcel.ParActualWeight = Convert.ToDouble(data[39]);
                    parcel.Length = Convert.ToDouble(data[40]);
                    parcel.Width = Convert.ToDouble(data[41]);
                    parcel.Height = Convert.ToDouble(data[42]);
                    parcel.TrackingNumber = data[36];
                    dx.Parcels.Add(parcel);
                }
                else if (data[0].ToUpper() == "P")
                {
                    Parcel parcel = new Parcel();
                    parcel.ParDimWeight = Convert.ToDouble(data[38]);
                    parcel.ParActualWeight = Convert.ToDouble(data[39]);
                    parcel.Length = Convert.ToDouble(data[40]);
                    parcel.Width = Convert.ToDouble(data[41]);
                    parcel.Height = Convert.ToDouble(data[42]);
                    parcel.TrackingNumber = data[36];
                    dx.Parcels.Add(parcel);
                }
            }
            // With no usable count, the parcel list decides, e.g. one S line and two P lines with
            // an empty column 131 give 3.
            dx.ShipmentInformation.NumberOfParcels = numberOfParcels == 0 ? dx.Parcels.Count : numberOfParcels;
            // The browser closes and the timer is not restarted, so this is the last tick.
            browserWindow.Close();
            ReportResults(cancelShipment);
        }

        /// <summary>
        /// Builds an FTP address from the host and file name, adding the directory when one remains
        /// after trimming spaces and slashes. It downloads in passive binary mode with no proxy
        /// into localFolder, overwriting any file of the same name. Failures are logged and
        /// swallowed, so the caller learns of them only through the missing local file.
        /// </summary>
        private async Task<Stream> DownloadEssOutputFileAsync(string filename, string localFolder)
        {
            Stream responseStream = null;
            try
            {
                char[] trimChars = new char[] { ' ', '/' };
                ftpDirectory = ftpDirectory.Trim(trimChars);
                string requestUri = "ftp://" + ftpHost + "/" + filename;
                if (!string.IsNullOrEmpty(ftpDirectory))
                {
                    requestUri = "ftp://" + ftpHost + "/" + ftpDirectory + "/" + filename;
                }
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(requestUri);
                request.Credentials = new NetworkCredential(ftpUser, ftpPwd);
                request.UsePassive = true;
                request.Method = "RETR";
                request.UseBinary = true;
                request.Proxy = null;
                using (FtpWebResponse response = (FtpWebResponse)await request.GetResponseAsync())
                {
                    responseStream = response.GetResponseStream();
                    using (FileStream fileStream = new FileStream(Path.Combine(localFolder, filename), FileMode.Create, FileAccess.ReadWrite))
                    {
                        await responseStream.CopyToAsync(fileStream);
                    }
                    response.Close();
                }
                LogHelper.LogMessage(filename + " file downloaded at " + localFolder, string.Empty, "DownloadEssOutputFileAsync");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.Message + ex.StackTrace, string.Empty, "DownloadEssOutputFileAsync");
            }
            return responseStream;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            // Reports dx as it stands, without filling any summary fields first; the
            // cancelShipment argument is not used.
            resultsReporter.ReportResults(shipRequest, dx, null);
        }
    }
}
