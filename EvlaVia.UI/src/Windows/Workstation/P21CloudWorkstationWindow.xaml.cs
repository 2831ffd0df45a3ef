/*
 * Runs a Prophet 21 workstation window driven by pick ticket change notifications, reading and
 * writing the P21Cloud configuration section. The constructor relabels the order fields and starts
 * a change service. While that service runs, each notification stores and logs the changed line
 * items and may begin a transaction for the notified pick ticket. Starting a transaction records
 * the ERP window's state. ActivateERPScreen later minimizes the carrier application and this
 * window, then hands that state back when switching to the ERP window. Closing the window shuts
 * down the application and stops the service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using  Microsoft.VisualBasic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Carriers;
using EvlaVia.Helpers.Carriers.Endicia;
using EvlaVia.Helpers.DHL;
using EvlaVia.Helpers.Fedex;
using EvlaVia.Helpers.Prinetra;
using EvlaVia.Helpers.Purolator;
using EvlaVia.Helpers.SpeeDee;
using EvlaVia.Helpers.StampsDotCom;
using EvlaVia.Helpers.UPS;
using EvlaVia.Library.Services.ERPs.EVMETEC;
using Application = System.Windows.Application;

namespace EvlaVia.UI.Windows.Workstation
{
    /// <summary>
    /// Interaction logic for P21CloudWorkstationWindow.xaml
    /// </summary>
    public class P21CloudWorkstationWindow : BaseWorkstationWindow
    {
        /// <summary>
        /// Set by GetERPWindowState when a notified transaction begins and handed back in
        /// ActivateERPScreen; stays null until then and keeps its old value when the configured
        /// title is blank.
        /// </summary>
        private string erpWindowState;
        private DynaChangeService dynaChangeService = new DynaChangeService();
        public P21CloudWorkstationWindow()
        {
            // Closing this window ends the whole application through StopServices, not just this
            // window.
            Closing += Window_Closing;
            InitializeWorkstationScreen();
            // The notification handler is attached only when StartService returns true; otherwise
            // no notification can begin a transaction here.
            StartServices();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            StopServices();
        }

        protected override void InitializeWorkstationScreen()
        {
            if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
            {
                lblOrderNumberHeading.Content = "Pick Ticket Number";
                chkMultipleOrders.Content = "Multiple Pick Tickets";
            }
            else
            {
                lblOrderNumberHeading.Content = "Transfer Number";
                chkMultipleOrders.Content = "Multiple Transfers";
            }

            lblErpDBValue.Content = "Prophet 21 Database Value";
        }

        private void StartServices()
        {
            if (dynaChangeService.StartService())
            {
                // The handler ignores which property changed, so every PropertyChanged raised by
                // the singleton reruns all three steps with whatever it currently holds.
                PickTicketNotify.Instance.PropertyChanged += (epc, opc) =>
                {
                    // Stored before the guarded start below, so the config keeps the latest
                    // changed lines even when that start returns early.
                    Config.ERP.P21Cloud.ChangedLineItems = PickTicketNotify.Instance.P21LineItemList;
                    LogChangedLineItems(PickTicketNotify.Instance.P21LineItemList);
                    BeginTransactionFromEVMETEC(PickTicketNotify.Instance.PickTicketNumber);
                }; 
            }
        }

        /// <summary>
        /// Writes one log line per item; an empty list logs nothing and a null list throws when
        /// enumerated.
        /// </summary>
        private  void LogChangedLineItems(List<EvlaViaDynaChangeRules.Models.P21LineItem> lstItems)
        {
            foreach (var item in lstItems)
            {
                LogHelper.LogMessage($"PickTicket Number : {item.PickTicketNumber}, DBUnitQuantity : {item.DBUnitQuanity}, NewInvoiceQuantity : {item.UnitQuantity}, LineId : {item.LineId}");
            }
        }

        private void StopServices()
        {
            Application.Current.Shutdown();
            dynaChangeService.StopService();
        }

        /// <summary>
        /// Each guard returns silently, so a notification arriving while another window is owned,
        /// while the setting is off or mid-transaction is dropped, not deferred.
        /// </summary>
        private void BeginTransactionFromEVMETEC(string pickTicketNumber)
        {
            //Do not load text box value if another window is open
            if (OwnedWindows.Count > 0) return;

            if (!Config.ERP.P21Cloud.OrderOptions.OrderProcessing.ShippingWindow.IsBeginTransactionsInShipmentTab) return;
            if (IsTransactionInProgress) return;
            // Reads the ERP window's state before this window is activated, for ActivateERPScreen
            // to restore later.
            GetERPWindowState();
            txtOrderNumber.Text = pickTicketNumber;
            // Marks the transaction busy so later notifications stop at the guard above until the
            // flag is cleared elsewhere.
            IsTransactionInProgress = true;
            Config.ERP.P21Cloud.IsInitiatedFromEVMETEC = true;
            // Brings the window and process forward, then puts the cursor in the boxes field.
            GainFocus();
            Interaction.AppActivate(Process.GetCurrentProcess().Id);
            txtBoxes.Focus();
        }

        private void GetERPWindowState()
        {
            var strWindowTitle = Config.ERP.P21Cloud.OrderOptions.OrderProcessing.ShippingWindow.P21CloudWindowTitle;

            // A blank or whitespace title skips the read and leaves erpWindowState as it was,
            // possibly from an earlier transaction.
            if (!string.IsNullOrWhiteSpace(strWindowTitle))
            {
                var p21ScreenSimulator = new PrinetraScreenSimulator(strWindowTitle);
                erpWindowState = p21ScreenSimulator.GetWindowState();
            }
        }

        /// <summary>
        /// Runs only when the complete-transactions setting is on; otherwise nothing is minimized
        /// or switched.
        /// </summary>
        protected override void ActivateERPScreen()
        {
            if (Config.ERP.P21Cloud.OrderOptions.OrderProcessing.ShippingWindow.IsCompleteTransactionsInShipmentTab)
            {
                bool clearRecord = Config.ERP.P21Cloud.OrderOptions.OrderProcessing.ShippingWindow.IsClearRecordInShipmentTab;

                MinimizeCarrierWindow();

                // The title check comes after both minimizes, so a blank title throws with the
                // carrier application and this window already minimized.
                WindowState = WindowState.Minimized;

                var strWindowTitle = Config.ERP.P21Cloud.OrderOptions.OrderProcessing.ShippingWindow.P21CloudWindowTitle;
                if (string.IsNullOrWhiteSpace(strWindowTitle))
                {
                    throw new Exception("Prophet 21 window title is blank, please set its value in config manager.");
                }
                var p21ScreenSimulator = new PrinetraScreenSimulator(strWindowTitle);
                // erpWindowState may be null here if this transaction was not begun from a
                // notification.
                p21ScreenSimulator.SwitchToPrinetraWindow(clearRecord, erpWindowState);
            }
        }

        /// <summary>
        /// Picks the carrier by comparing shipRequest.Carrier with each enum member's name; an
        /// unmatched carrier, and DHLeCommerce, minimize nothing.
        /// </summary>
        private void MinimizeCarrierWindow()
        {
            #region UPS

            if (shipRequest.Carrier == Carriers.UPS.ToString())
            {
                var screenTwiddler = new UpsScreenTwiddler();
                screenTwiddler.MinimizeCarrierApplication();
            }

            #endregion

            #region Purolator

            else if (shipRequest.Carrier == Carriers.Purolator_C.ToString())
            {
                // The comparison is exact and case-sensitive, so any other spelling of the setting
                // gives false.
                bool flaUIFlag = Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI";

                var screenSimulator = new PurolatorScreenSimulator(flaUIFlag);
                screenSimulator.MinimizeCarrierApplication();
            }

            #endregion

            #region FedEx

            else if (shipRequest.Carrier == Carriers.FedEx.ToString())
            {
                // FedEx, and Endicia below, receive the raw automation setting string rather than
                // a FLAUI flag.
                var screenSimulator = new FedexScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI);
                screenSimulator.MinimizeCarrierApplication();
            }

            #endregion

            #region USPS

            else if (shipRequest.Carrier == Carriers.USPS.ToString())
            {
                // Stamps and Endicia share the UspsScreenSimulator type but read separate window
                // titles from the USPS settings.
                var windowTitle = Config.Carrier.USPS.SpecialService.General.StampsWindowTitle;
                UspsScreenSimulator screenSimulator = new StampsScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI", windowTitle);
                screenSimulator.MinimizeCarrierApplication();
            }

            #endregion

            #region USPSEndicia

            else if (shipRequest.Carrier == Carriers.Endicia.ToString())
            {
                var windowTitle = Config.Carrier.USPS.SpecialService.General.EndiciaWindowTitle;
                UspsScreenSimulator screenSimulator = new EndiciaScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI, windowTitle);
                screenSimulator.MinimizeCarrierApplication();
            }

            #endregion

            #region DHL

            else if (shipRequest.Carrier == Carriers.DHL.ToString())
            {
                bool flaUIFlag = Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI";
                var screenSimulator = new DhlScreenSimulator(flaUIFlag);
                screenSimulator.MinimizeCarrierApplication();
            }

            #endregion

            #region DHLECommerce

            else if (shipRequest.Carrier == Carriers.DHLeCommerce.ToString())
            {
                return;
            }

            #endregion

            #region SpeeDee

            else if (shipRequest.Carrier == Carriers.SpeeDee.ToString())
            {
                bool flaUIFlag = Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI";
                var windowTitle = Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeWindowTitle;

                var screenSimulator = new SpeeDeeSimulator(flaUIFlag) { SpeeDeeWindowTitle = windowTitle };
                screenSimulator.MinimizeCarrierApplication();
            }
            #endregion
        }
    }
}
