/*
 * Books an LTL shipment through the SwanLeap API and an embedded browser window, then reports the
 * booked shipment. ShipToCarrier creates the shipment, opens the returned URL modally on the
 * dispatcher and starts a timer that polls the shipment data endpoint. When the status reads
 * "booked", either the timer path or the close-button path calls GenerateShipResult. That method
 * maps the response into dx, prints labels, then saves and reports the result. The isProcessing
 * and isReportedResults flags stop the two paths from reporting twice. They also decide whether
 * closing the window happens at once, after a status check, or after confirmation.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.SwanLeap;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using EvlaVia.Library.Labels;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.WPF.UserControls.Windows;
using System;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace EvlaVia.Library.Shippers.SwanLeapLTL
{
	public class SwanLeapLTLShipper : Shipper
	{
		private readonly Window workstationWindow;
		private WebView2Window browserWindow;
		/// <summary>
		/// Kept because GenerateShipResult runs from event handlers, not from ShipToCarrier, and
		/// needs this event for ReportResults.
		/// </summary>
		private AutoResetEvent cancelShipment;
		private readonly string apiKey;
		private readonly SwanLeapLTLWriter swanLeapLTLWriter;
		/// <summary>
		/// Empty until ShipToCarrier stores the id of the created shipment. Every status poll and
		/// the bill of lading request send it.
		/// </summary>
		private string shipmentId = "";
		/// <summary>
		/// Set by StartTimer. Ticks earlier than 30 seconds after this moment do nothing.
		/// </summary>
		private DateTime startTime;
		private ConfirmationWindow confirmationWindow;
		private string swanLeapLTLURL = "";
		/// <summary>
		/// Becomes true only after GenerateShipResult has reported. After that, the close button
		/// closes at once and GenerateShipResult returns immediately.
		/// </summary>
		private bool isReportedResults = false;
		/// <summary>
		/// True while the close handler checks status or a result is being generated. A second
		/// close click then shows a wait message, and the timer skips generation.
		/// </summary>
		private bool isProcessing = false;

		public SwanLeapLTLShipper(ShipRequest shipRequest, Dispatcher dispatcher, Window workstationWindow) : base(shipRequest, dispatcher)
		{
			this.dispatcher = dispatcher;
			this.workstationWindow = workstationWindow;
			apiKey = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.ApiKey;
			// A blank or whitespace key throws before any window is created.
			if (string.IsNullOrWhiteSpace(apiKey))
			{
				throw new Exception("Api Key is not configured");
			}
			swanLeapLTLWriter = new SwanLeapLTLWriter(apiKey);
			// The browser window is built on the dispatcher's thread, since WPF windows belong to
			// the thread that creates them.
			dispatcher.Invoke(() =>
			{
				browserWindow = new WebView2Window();
				// The window's own close handler is swapped out, so every close click goes through
				// CloseButton_MouseDown.
				browserWindow.CloseButton.MouseDown -= browserWindow.imgClose_MouseDown;
				browserWindow.CloseButton.MouseDown += CloseButton_MouseDown;
			});
		}

		private void CloseButton_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (isReportedResults)
			{
				browserWindow.Close();
			}
			else if (isProcessing)
			{
				EvlaViaMessageBox.Show("Please wait. Shipment is being processed.");
			}
			else
			{
				isProcessing = true;
				var request = new ShipmentDataRequest(apiKey)
				{
					shipment_id = shipmentId
				};

				try
				{
					// Checks the status once more on close. A booking made since the last poll is
					// still reported before the window shuts.
					var response = ApiClient.PostSwanLeapJson<ShipmentDataRequest, ShipmentDataResponse>(SwanLeapLTLUrlHelper.Url, "api/v5/shipment/data ", request);
					if (response != null && response.success)
					{
						if (!string.IsNullOrWhiteSpace(response.shipment_data.shipment_status))
						{
							if (response.shipment_data.shipment_status.ToString() == "booked")
							{
								GenerateShipResult(response);
								isProcessing = false;
								browserWindow.Close();
								return;
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogHelper.LogMessage("SwanLeapLTL exception on closing window and while trying to get the current status of the transaction." + ex.ToString(), SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
				}
				// Any other outcome reaches the confirmation dialog. This covers a failed call, a
				// non-booked status or an exception.
				isProcessing = false;

				dispatcher.Invoke(() =>
				{
					confirmationWindow = new ConfirmationWindow();
					confirmationWindow.CompleteTransactionButton.Click += CompleteTransactionButton_Click;
					var cancelConfirmation = confirmationWindow.ShowDialog();
					// Only a true dialog result closes the browser. The Complete Transaction
					// button ends the dialog with false, which leaves the browser open.
					if (cancelConfirmation.Value)
					{
						browserWindow.Close();
					}
				});
			}
		}

		private void CompleteTransactionButton_Click(object sender, RoutedEventArgs e)
		{
			dispatcher.Invoke(() =>
			{
				confirmationWindow.DialogResult = false;
				confirmationWindow.Close();
			});
		}

		public override bool ShipToCarrier(AutoResetEvent cancelShipment)
		{
			this.cancelShipment = cancelShipment;
			var createShipmentResponse = swanLeapLTLWriter.CreateShipment(shipRequest);
			// Any API error aborts with the error code and message joined by " : ".
			if (!string.IsNullOrWhiteSpace(createShipmentResponse.error))
			{
				throw new Exception(createShipmentResponse.error + " : " + createShipmentResponse.error_message);
			}
			swanLeapLTLURL = createShipmentResponse.url;
			// In test mode, the host in the returned URL is replaced with the demo host.
			if (Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Mode == SwanLeapShipmentMode.Test.ToString())
			{
				swanLeapLTLURL = swanLeapLTLURL.Replace("tms2.evneroaudit.com", "demo.swanleap.com");
			}
			LogHelper.LogMessage("SwanLeapLTL URL : " + swanLeapLTLURL, SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
			shipmentId = createShipmentResponse.shipment_id;
			this.cancelShipment = cancelShipment;
			// The timer must start before ShowDialog, which blocks until the window closes. It is
			// stopped afterwards so no polling outlives the window. ShipToCarrier then returns
			// true whether or not a booking happened.
			dispatcher.Invoke(() =>
			{
				StartTimer();
				browserWindow.Owner = workstationWindow;
				browserWindow.Url = swanLeapLTLURL;
				browserWindow.ReloadButton.Visibility = Visibility.Visible;
				browserWindow.ReloadButton.Click += ReloadButton_Click;
				browserWindow.ShowDialog();
				browserWindow.Timer?.Stop();
			});
			return true;
		}

		/// <summary>
		/// Restarts the timer, which also resets the 30-second wait, and reloads the booking page.
		/// </summary>
		private void ReloadButton_Click(object sender, RoutedEventArgs e)
		{
			dispatcher.Invoke(() =>
			{
				StartTimer();
				browserWindow.Url = swanLeapLTLURL;
			});
		}

		/// <summary>
		/// Replaces any running timer with a new one that ticks every 4 seconds. For example, ticks
		/// at 4 through 28 seconds return at once, and the first poll happens on the tick at 32
		/// seconds.
		/// </summary>
		private void StartTimer()
		{
			browserWindow.Timer?.Stop();
			browserWindow.Timer = new DispatcherTimer();
			browserWindow.Timer.Tick += dispatcherTimer_Tick;
			browserWindow.Timer.Interval = new TimeSpan(0, 0, 4);
			browserWindow.Timer.Start();
			startTime = DateTime.Now;
		}

		private void dispatcherTimer_Tick(object sender, EventArgs e)
		{
			if ((DateTime.Now - startTime).TotalSeconds < 30)
			{
				return;
			}
			if (browserWindow.Timer == null)
			{
				return;
			}
			// Stopped during the request. Each non-booked outcome below restarts it, so polling
			// continues every 4 seconds until a booking is seen, after which it stays stopped.
			browserWindow.Timer.Stop();
			ShipmentDataResponse result = new ShipmentDataResponse();
			var request = new ShipmentDataRequest(apiKey)
			{
				shipment_id = shipmentId
			};
			try
			{
				result = ApiClient.PostSwanLeapJson<ShipmentDataRequest, ShipmentDataResponse>(SwanLeapLTLUrlHelper.Url, "api/v5/shipment/data ", request);
			}
			catch (Exception ex)
			{
				LogHelper.LogMessage("SwanLeapLTL exception while trying to get the current status of the transaction." + ex.ToString(), SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
				browserWindow.Timer.Start();
				return;
			}
			if (!result.success)
			{
				browserWindow.Timer.Start();
				return;
			}
			if (string.IsNullOrWhiteSpace(result.shipment_data.shipment_status))
			{
				browserWindow.Timer.Start();
				return;
			}
			if (result.shipment_data.shipment_status.ToString() != "booked")
			{
				browserWindow.Timer.Start();
				return;
			}

			// The reload button is hidden and the bill of lading tab is prepared before results
			// are generated.
			dispatcher.Invoke(() =>
			{
				browserWindow.ReloadButton.Visibility = Visibility.Hidden;
				OpenBOLWindow();
			});
			// Skipped while the close handler is mid-check. That path generates the result itself
			// when it sees "booked".
			if (!isProcessing)
			{
				isProcessing = true;
				GenerateShipResult(result);
				isProcessing = false;
			}
		}

		/// <summary>
		/// Returns at once if results were already reported. Otherwise it fills dx from the booked
		/// shipment data, prints labels, then saves and reports. It sets isReportedResults only
		/// after reporting returns.
		/// </summary>
		private void GenerateShipResult(ShipmentDataResponse result)
		{
			if (isReportedResults)
			{
				return;
			}
			dx = new ShipResult();
			// The totals weight feeds the parcel weight and both the actual and rounded shipment
			// weights.
			var cost = result.shipment_data.totals.weight;
			var parcel = new Parcel
			{
				BOL = result.shipment_data.bol_number,
				ParActualWeight = cost,
				TrackingNumber = result.shipment_data.pro_number
			};
			dx.Parcels.Add(parcel);
			dx.ShipmentInformation.MasterTrackingNumber = result.shipment_data.pro_number;
			dx.ShipmentInformation.SCAC = result.shipment_data.selected_rate.scac;
			dx.ShipmentInformation.BOL = result.shipment_data.bol_number;
			dx.ShipmentInformation.ShipActualWeight = cost;
			dx.ShipmentInformation.ServiceName = "LTL";
			// A readable carrier name is preferred, with the carrier field used as the fallback.
			if (!string.IsNullOrWhiteSpace(result.shipment_data.selected_rate.carrier_human))
			{
				dx.ShipmentInformation.Carrier = result.shipment_data.selected_rate.carrier_human;
			}
			else
			{
				dx.ShipmentInformation.Carrier = result.shipment_data.selected_rate.carrier;
			}
			// Dollar signs are stripped before the values are parsed with the current culture. For
			// example, "$125.40" becomes "125.40" and then 125.4.
			string publishedCharge = SLLib.ToLower(result.shipment_data.selected_rate.customer_marked_up_cost).Replace("$", "");
			string negotiateCharge = SLLib.ToLower(result.shipment_data.selected_rate.total_cost).Replace("$", "");
			dx.ShipmentInformation.IsVoidIndicator = false;
			dx.ShipmentInformation.LoadID = shipmentId;
			dx.ShipmentInformation.CarrierFreightPayTerms = "BILL SHIPPER FREIGHT";
			dx.ShipmentInformation.ShipmentNegotiatedCharge = Convert.ToDouble(negotiateCharge);
			dx.ShipmentInformation.ShipmentPublishedCharge = Convert.ToDouble(negotiateCharge);
			dx.ShipmentInformation.ShipmentAndHandlingPublishedCharge = Convert.ToDouble(publishedCharge);
			dx.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = Convert.ToDouble(publishedCharge);
			dx.ShipmentInformation.ErpFreightCharge = Convert.ToDouble(negotiateCharge);
			dx.ShipmentInformation.ErpFreightCost = Convert.ToDouble(publishedCharge);
			dx.ShipmentInformation.InsuredValueCharge = 0;
			dx.ShipmentInformation.ServiceType = "LTL";
			dx.ShipmentInformation.HandlingChargeFlatRate = 0;
			dx.ShipmentInformation.ShipRoundedWeight = cost;
			dx.ShipmentInformation.ShipActualWeight = cost;
			var noOfParcels = result.shipment_data.totals.handling_units;
			dx.ShipmentInformation.NumberOfParcels = noOfParcels;
			// The handling unit count is also written back into the request, so later steps that
			// read shipRequest see the booked count.
			shipRequest.ShipmentInformation.NumberOfParcels = noOfParcels;
			dx.ShipmentInformation.ShipDate = result.shipment_data.pickup_date;
			var destination = result.shipment_data.destination;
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
			PrintLTLLabel(result);
			ReportResults(cancelShipment);
			isReportedResults = true;
		}

		private void PrintLTLLabel(ShipmentDataResponse result)
		{
			// When label printing is off in the configuration, reporting still continues.
			if (Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsPrintLabel == false)
			{
				LogHelper.LogMessage("IsPrintLabel is off so no label will be printed", SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
				return;
			}
			try
			{
				DoPrintLTLLabel(result);
				LogHelper.LogMessage("Label has been printed successfully.", SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
			}
			catch (Exception ex)
			{
				// Print failures are only logged, so the caller still saves and reports the
				// result.
				LogHelper.LogMessage("Print LTL Label Error : " + ex.Message + ex.StackTrace, SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
			}
		}

		private void DoPrintLTLLabel(ShipmentDataResponse result)
		{
			var request = new ShipRequest();
			request.InitializeObjects();
			request.ShipmentInformation = dx.ShipmentInformation;
			request.ShipmentInformation.MultiPoNumber1 = shipRequest.ShipmentInformation.MultiPoNumber1;
			request.ShipmentInformation.MultiOrderId = shipRequest.ShipmentInformation.MultiOrderId;
			// The label count is handling units times the configured QtyPallet. For example, 3
			// units with QtyPallet "2" gives 6 labels. A non-numeric or zero setting parses to 0,
			// and the user is then asked for a quantity.
			int.TryParse(Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.QtyPallet, out int qtyPallet);
			int noOfparcels = result.shipment_data.totals.handling_units;
			int qty = noOfparcels * qtyPallet;
			if (qtyPallet == 0)
			{
				var printLabelWindow = new PrintLabelWindow();
				var dialogResult = printLabelWindow.ShowDialog();
				// Cancelling the prompt, or entering 0, prints nothing.
				if (dialogResult.Value == false)
				{
					return;
				}
				qty = printLabelWindow.Qty;
				if (qty == 0)
				{
					return;
				}
			}
			request.ShipmentInformation.NumberOfLabels = qty;
			var origin = result.shipment_data.origin;
			request.ShipFrom.Company = origin.company;
			request.ShipFrom.Address1 = origin.street1;
			request.ShipFrom.Address2 = origin.street2;
			request.ShipFrom.City = origin.city;
			request.ShipFrom.StateProvinceCounty = origin.state;
			request.ShipFrom.PostalCode = origin.zip;
			request.ShipFrom.Telephone = origin.phone;
			// The ship-from address comes from the booked origin, and the ship-to address from the
			// result's mapped destination.
			request.ShipTo = dx.ShipTo;
			AddressLabel addressLabel = new AddressLabel();
			addressLabel.Print(request, shipRequest);
		}

		protected internal override void ReportResults(AutoResetEvent cancelShipment)
		{
			// Saves dx under the request Id before reporting it. The cancel event is not used
			// here.
			shipResultRepository.SaveShipResult(shipRequest.Id, dx);
			resultsReporter.ReportResults(shipRequest, dx, null);
		}

		private void OpenBOLWindow()
		{
			// Runs only when bill of lading printing is enabled. The response is read as
			// CreateShipmentResponse for its url, which is shown in the result tab.
			if (!Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsPrintBOL)
			{
				return;
			}

			var request = new ShipmentDataRequest(apiKey);
			request.shipment_id = shipmentId;
			var result = ApiClient.PostSwanLeapJson<ShipmentDataRequest, CreateShipmentResponse>(SwanLeapLTLUrlHelper.Url, "api/v5/shipment/bill_of_lading ", request);
			if (!result.success)
			{
				return;
			}
			browserWindow.Timer.Dispatcher.Invoke(() =>
			{
				browserWindow.TabResult.Visibility = Visibility.Visible;
				browserWindow.ResultUrl = result.url;
			});
		}
	}

	/// <summary>
	/// Live mode reads the SwanLeapUrl app setting. Any other mode value uses SwanLeapTestUrl.
	/// </summary>
	class SwanLeapLTLUrlHelper
	{
		internal static string Url
		{
			get
			{
				if (Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Mode == SwanLeapShipmentMode.Live.ToString())
				{
					return ConfigurationManager.AppSettings["SwanLeapUrl"];
				}
				return ConfigurationManager.AppSettings["SwanLeapTestUrl"];
			}
		}
	}
}
