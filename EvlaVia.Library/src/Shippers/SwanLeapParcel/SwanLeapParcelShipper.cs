/*
 * Books a parcel shipment through the SwanLeap API, then keeps the carrier's web page open in a
 * WebView2 dialog until the shipment is booked. The constructor requires an API key and creates
 * the browser window on the dispatcher thread. ShipToCarrier creates the shipment, builds the page
 * URL from the shipment id and the key, and shows the window modally with a polling timer running.
 * Every four seconds the timer posts a shipment-data request. When the status reads "booked", it
 * optionally shows the bill of lading link, builds the ship result, saves it and reports it. The
 * shipment id, URL, cancel event, result and the window's timer are shared between these steps.
 */
using EvlaVia.Common.Models.SwanLeap;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using EvlaVia.Library.Shippers.SwanLeapLTL;
using EvlaVia.WPF.UserControls.Windows;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace EvlaVia.Library.Shippers.SwanLeapParcel
{
    public class SwanLeapParcelShipper : Shipper
    {
        #region Private Members

        private readonly Window workstationWindow;
        private WebView2Window browserWindow;
        /// <summary>
        /// Kept from ShipToCarrier so the timer-driven GenerateShipResult can pass it to
        /// ReportResults.
        /// </summary>
        private AutoResetEvent cancelShipment;
        /// <summary>
        /// Id returned at creation. Every status poll and bill of lading request uses it, and it
        /// becomes the result's LoadID.
        /// </summary>
        private string shipmentId = "";
        private string swanLeapParcelURL = "";

        /// <summary>
        /// The key comes from the LTL carrier's API options. A blank key makes the constructor
        /// throw.
        /// </summary>
        private readonly string apiKey;
        private readonly SwanLeapParcelWriter swanLeapWriter;

        #endregion


        #region Constructor

        public SwanLeapParcelShipper(ShipRequest shipRequest, Dispatcher dispatcher, Window workstationWindow) : base(shipRequest, dispatcher)
        {
            // Worksation Setup
            this.dispatcher = dispatcher;
            this.workstationWindow = workstationWindow;
            // sets up the API
            apiKey = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.ApiKey;

            if (string.IsNullOrWhiteSpace(apiKey))
            {
                throw new Exception("Api Key is not configured");
            }

            swanLeapWriter = new SwanLeapParcelWriter(apiKey);

            // The window is created through the dispatcher so it belongs to the UI thread that
            // later shows it.
            this.dispatcher.Invoke(() =>
            {
                browserWindow = new WebView2Window();
            });

        }


        #endregion


        #region Base Override Methods

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            this.cancelShipment = cancelShipment;
            CreateShipmentResponse result_shipment_response = new CreateShipmentResponse();

            result_shipment_response = swanLeapWriter.CreateShipment(shipRequest);
            // A non-empty error field means creation failed. The error and its message are thrown
            // before any window is shown.
            if (!string.IsNullOrWhiteSpace(result_shipment_response.error))
            {
                throw new Exception(result_shipment_response.error + " : " + result_shipment_response.error_message);
            }

            // The API key is part of the page URL. The logged URL below leaves the key out.
            swanLeapParcelURL = SwanLeapParcelUrlHelper.Url + "/create_shipment/" + result_shipment_response.shipment_id + "/" +Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.ApiKey;

            LogHelper.LogMessage("SwanLeapParcel URL : " + SwanLeapParcelUrlHelper.Url + "/create_shipment/" + result_shipment_response.shipment_id, "", "ShipToCarrier");

            shipmentId = result_shipment_response.shipment_id;
            this.cancelShipment = cancelShipment;
            // The timer starts before ShowDialog, because ShowDialog blocks until the window
            // closes. Polling runs on the dispatcher during the modal loop.
            dispatcher.Invoke(() =>
            {
                StartTimer();
                browserWindow.Owner = workstationWindow;
                browserWindow.Url = swanLeapParcelURL;
                browserWindow.ReloadButton.Visibility = Visibility.Visible;
                browserWindow.ReloadButton.Click += ReloadButton_Click;
                browserWindow.ShowDialog();
            });

            // Returns true once the window closes, whether or not the shipment was booked.
            return true;
        }



        #endregion


        #region Event Handlers
        /// <summary>
        /// Reloading restarts polling with a fresh timer and loads the same shipment URL again.
        /// </summary>
        private void ReloadButton_Click(object sender, RoutedEventArgs e)
        {

            dispatcher.Invoke(() =>
            {
                StartTimer();
                browserWindow.Url = swanLeapParcelURL;
            });
        }

        /// <summary>
        /// The old timer is stopped before being replaced, so only one timer polls at a time.
        /// </summary>
        private void StartTimer()
        {
            browserWindow.Timer?.Stop();
            browserWindow.Timer = new DispatcherTimer();
            browserWindow.Timer.Tick += new EventHandler(dispatcherTimer_Tick);
            browserWindow.Timer.Interval = new TimeSpan(0, 0, 4);
            browserWindow.Timer.Start();
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while a request is in flight so ticks cannot overlap. It is
            // restarted on every outcome except "booked", so a booked status ends polling for
            // good.
            if (browserWindow.Timer == null)
            {
                return;
            }

            browserWindow.Timer.Stop();

            ShipmentDataResponse response = new ShipmentDataResponse();
            ShipmentDataRequest request = new ShipmentDataRequest(apiKey);
            request.shipment_id = shipmentId;

            try
            {
                // Get current status of transaction
                response = ApiClient.PostSwanLeapJson<ShipmentDataRequest, ShipmentDataResponse>(SwanLeapParcelUrlHelper.Url, "api/v5/shipment/data ", request);
            }
            catch (Exception ex)
            {
                // A failed status request is logged and polling simply continues.
                LogHelper.LogMessage("SwanLeapParcel exception while trying to get the current status of the transaction." + ex.ToString(), "", "dispatcherTimer_Tick");
                browserWindow.Timer.Start();
                return;
            }
            if (!response.success)
            {
                browserWindow.Timer.Start();
            }
            else if (string.IsNullOrWhiteSpace(response.shipment_data.shipment_status))
            {
                browserWindow.Timer.Start();
            }
            else if (response.shipment_data.shipment_status.ToString() != "booked")
            {
                // Any status other than the exact lowercase "booked" keeps the timer polling.
                browserWindow.Timer.Start();
            }
            else
            {
                //Ship Result
                dispatcher.Invoke(() =>
                {
                    browserWindow.BackButton.Visibility = Visibility.Visible;

                    OpenBOLWindow();
                });

                // The result is built after the bill of lading step. The tick already runs on the
                // dispatcher thread, so the Invoke above completes first.
                GenerateShipResult(response);
            }
        }

        #endregion
        #region helpers 

        /// <summary>
        /// Maps the booked shipment data onto a new ship result, then saves and reports it.
        /// </summary>
        private void GenerateShipResult(ShipmentDataResponse result)
        {
            double actual_weight;
            string publishedCost;
            string negotiatedCost;
            int number_of_handling_units;
            Destination destination;

            dx = new ShipResult();
            // Every parcel gets the shipment's total weight, not a per-package weight.
            actual_weight = result.shipment_data.totals.weight;

            // replace <br />
            result.shipment_data.tracking_numbers = result.shipment_data.tracking_numbers?.Replace("<br />", " ");

            // parcels
            for (int i = 0; i < result.shipment_data.totals.freight_package_qty; i++)
            {
                Parcel parcel = new Parcel();
                parcel.BOL = result.shipment_data.bol_number;
                parcel.ParActualWeight = actual_weight;
                
                if (!string.IsNullOrWhiteSpace(result.shipment_data.tracking_numbers))
                {
                    // "<br />" separators were replaced by spaces, so the numbers are split on
                    // spaces and the i-th number goes to the i-th parcel. For example, "A<br />B"
                    // with freight_package_qty 3 gives parcels A, B and one with no tracking
                    // number.
                    string[] trackingNumbers = result.shipment_data.tracking_numbers.Split(" ".ToCharArray());
                    if (i < trackingNumbers.Length)
                    {
                        parcel.TrackingNumber = trackingNumbers[i];
                    }
                }

                dx.Parcels.Add(parcel);
            }

            // master track
            if (!string.IsNullOrWhiteSpace(result.shipment_data.tracking_numbers))
            {
                // The first tracking number becomes the master tracking number. No master is set
                // when the list is blank.
                string masterTrackingNumber = result.shipment_data.tracking_numbers.Split(" ".ToCharArray())[0];
                dx.ShipmentInformation.MasterTrackingNumber = masterTrackingNumber;
            }

            // shipinfo
            dx.ShipmentInformation.SCAC = result.shipment_data.selected_rate.scac;
            dx.ShipmentInformation.BOL = result.shipment_data.bol_number;
            dx.ShipmentInformation.ShipActualWeight = actual_weight;
            dx.ShipmentInformation.ServiceName = result.shipment_data.selected_rate.service_human;
            dx.ShipmentInformation.Carrier = result.shipment_data.selected_rate.carrier_human;

            //only if not empty, if so by default 0
            publishedCost = "0";
            // A blank published cost defaults to "0". Otherwise "$" is stripped, so "$12.50"
            // converts to 12.5. The total cost has no such default.
            if (!string.IsNullOrWhiteSpace(result.shipment_data.selected_rate.published_cost))
            {
                publishedCost = SLLib.ToLower(result.shipment_data.selected_rate.published_cost).Replace("$", "");
            }

            negotiatedCost = SLLib.ToLower(result.shipment_data.selected_rate.total_cost).Replace("$", "");

            dx.ShipmentInformation.IsVoidIndicator = false;

            dx.ShipmentInformation.LoadID = shipmentId;
            dx.ShipmentInformation.CarrierFreightPayTerms = "BILL SHIPPER FREIGHT";
            // Negotiated charges and ErpFreightCharge come from total_cost. Published charges and
            // ErpFreightCost come from published_cost.
            dx.ShipmentInformation.ShipmentNegotiatedCharge = Convert.ToDouble(negotiatedCost);
            dx.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = Convert.ToDouble(negotiatedCost);
            dx.ShipmentInformation.ShipmentPublishedCharge = Convert.ToDouble(publishedCost);
            dx.ShipmentInformation.ShipmentAndHandlingPublishedCharge = Convert.ToDouble(publishedCost);
            dx.ShipmentInformation.ErpFreightCharge = Convert.ToDouble(negotiatedCost);
            dx.ShipmentInformation.ErpFreightCost = Convert.ToDouble(publishedCost);

            // default values

            dx.ShipmentInformation.InsuredValueCharge = 0.0;
            dx.ShipmentInformation.ServiceType = "Parcel";
            dx.ShipmentInformation.HandlingChargeFlatRate = 0.00;
            dx.ShipmentInformation.ShipRoundedWeight = actual_weight;
            dx.ShipmentInformation.ShipActualWeight = actual_weight;

            // The parcel count comes from handling_units, not from freight_package_qty, and it is
            // also written back onto the request.
            number_of_handling_units = result.shipment_data.totals.handling_units;
            dx.ShipmentInformation.NumberOfParcels = number_of_handling_units;
            shipRequest.ShipmentInformation.NumberOfParcels = number_of_handling_units;
            // The pickup date is stored exactly as received, without reformatting.
            dx.ShipmentInformation.ShipDate = result.shipment_data.pickup_date;

            destination = result.shipment_data.destination;
            dx.ShipTo.Company = destination.company;
            dx.ShipTo.Attention = destination.name;
            dx.ShipTo.Address1 = destination.street1;
            dx.ShipTo.Address2 = destination.street2;
            dx.ShipTo.Address3 = destination.street3;
            dx.ShipTo.City = destination.city;
            dx.ShipTo.StateProvinceCounty = destination.state;
            dx.ShipTo.PostalCode = destination.zip;
            dx.ShipTo.Telephone = destination.phone;
            dx.ShipTo.TaxIdNumber = string.Empty;

            ReportResults(cancelShipment);
        }

        /// <summary>
        /// The result is saved under the request id before it is reported.
        /// </summary>
        internal protected override void ReportResults(AutoResetEvent cancelShipment)
        {
            shipResultRepository.SaveShipResult(shipRequest.Id, dx);
            resultsReporter.ReportResults(shipRequest, dx, null);

        }

        #region boldownload
        /// <summary>
        /// Runs only when bill of lading printing is enabled. It posts to the LTL base URL, and an
        /// unsuccessful response just returns without showing anything.
        /// </summary>
        private void OpenBOLWindow()
        {
            if (Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsPrintBOL)
            {
                {
                    ShipmentDataRequest bol_request = new ShipmentDataRequest(apiKey);
                    bol_request.shipment_id = shipmentId;

                    CreateShipmentResponse bol_response = ApiClient.PostSwanLeapJson<ShipmentDataRequest, CreateShipmentResponse>(SwanLeapLTLUrlHelper.Url, "api/v5/shipment/bill_of_lading ", bol_request);
                    if (!bol_response.success)
                    {
                        return;
                    }
                            // The link is shown on a result tab through the timer's dispatcher,
                            // with the response URL as the result page.
                            browserWindow.Timer.Dispatcher.Invoke(() =>
                            {                                
                                browserWindow.TabResult.Visibility = Visibility.Visible;
                                browserWindow.ResultUrl = bol_response.url;
                            });                        
                }
            }
        }
        #endregion
        #endregion
    }
}
