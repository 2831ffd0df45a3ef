/*
 * Drives the shipping workstation window that the ERP-specific subclasses share. It reads the
 * loaded configuration to decide which controls, modes and side features are visible, collects an
 * order number and box count, and hands a ShipRequest to a ShippingManager on a background STA
 * thread. CheckBasicSettings is the central setup pass; besides laying out the screen it starts
 * timers, formula threads and independent threads. The shipRequest field, the cancelShipment event
 * and IsTransactionInProgress are shared between the UI thread and those worker threads, so
 * workers reach the controls through Dispatcher.Invoke. A shipment ends in FinalizeShipment or
 * ResetAll, which save the request (ResetAll only while a transaction runs) and call ResetControls
 * to swap in a fresh request and re-enable input.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Dynamic;
using System;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using T = System.Threading.Tasks.Task;

using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Fedex;
using EvlaVia.Helpers.UPS;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.Library;
using EvlaVia.Library.Diagnostics;
using EvlaVia.Common;
using EvlaVia.Configuration;
using EvlaVia.UI.AppCode.Managers;
using System.Linq;
using System.Windows.Media;
using System.Data;
using EvlaVia.Helpers.Licensing;
using EvlaVia.Helpers.DHL;
using EvlaVia.Helpers.StampsDotCom;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers.Carriers.Endicia;
using EvlaVia.Helpers.Carriers;
using EvlaVia.Library.Shippers.USPS;
using EvlaVia.Helpers.Purolator;
using EvlaVia.Library.Shippers.Purolator;
using EvlaVia.Library.Shippers.SpeeDee;
using System.Windows.Forms;
using System.Data.Entity.Validation;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.Helpers.Serialization;
using Newtonsoft.Json.Linq;
using EvlaVia.Helpers.SpeeDee;

namespace EvlaVia.UI.Windows.Workstation
{
    /// <summary>
    /// Interaction logic for BaseWorkstationWindow.xaml
    /// </summary>
    public abstract partial class BaseWorkstationWindow : Window
    {
        #region Variables
        /// <summary>
        /// Created anew by each PerformShipment and PerformReShipment call. GetShipResult and
        /// btnUspsReset_Click read its shipper after the ship run, so it holds the most recent
        /// shipment's manager.
        /// </summary>
        private ShippingManager shippingManager;
        /// <summary>
        /// Built in the constructor before CheckBasicSettings runs, because InitiateEvlaViaPack at
        /// the end of that setup pass calls Initialize on it.
        /// </summary>
        private readonly EvlaViaPackManager evlaViaPackManager;
        /// <summary>
        /// Snapshot of btnReset.IsEnabled, taken when the UI dispatcher formula thread takes over
        /// the screen. The normal finish and btnAbortThread_Click both restore the input controls
        /// and the reset button from it.
        /// </summary>
        private bool isWorkStationScreenEnabled = true;
        /// <summary>
        /// Polls the failed auto-shipment count on the UI dispatcher. InitializeFailedAutoShipTimer
        /// creates it lazily. F12 and OnClosing stop and null it, while the admin button only stops
        /// it so it can be restarted.
        /// </summary>
        private DispatcherTimer failedAutoShipTimer;
        /// <summary>
        /// Set by ShowHideFailedAutoShipButton only after every guard passed and the first count
        /// refresh succeeded. It decides whether the poll timer is created or restarted.
        /// </summary>
        private bool HasFailedAutoShipCheckRun;

        /// <summary>
        /// Raised when a shipment thread starts and cleared by ResetControls. While true,
        /// Window_Closing cancels, the admin icon and F12 do nothing, and F9 triggers ResetAll.
        /// </summary>
        public bool IsTransactionInProgress { get; set; }
        /// <summary>
        /// Set by LoadAutoShipmentSummary from its isRunning argument. The stop button reads it to
        /// decide whether automated shipping can stop at once or must wait for the current run.
        /// </summary>
        public bool IsAutoShipmentProcessing { get; set; }
        /// <summary>
        /// Runs the UIDispatcherBackgroundThread formulas; btnAbortThread_Click aborts it and
        /// clears the reference.
        /// </summary>
        public Thread UIDispatcherBackgroundThread { get; set; }
        public Thread IndependentThread { get; set; }
        /// <summary>
        /// True while ExecuteUIDispatcherBackgroundThread works through its formula list. It blocks
        /// the F12 and admin routes into configuration.
        /// </summary>
        private bool IsUIDispatcherFormulaRunning { get; set; }
        /// <summary>
        /// The request being built and shipped. ResetControls swaps in a new instance, so code that
        /// must keep a finished request, like the catch in btnUspsReset_Click, saves a reference
        /// first.
        /// </summary>
        public ShipRequest shipRequest = new ShipRequest();
        /// <summary>
        /// Shared cancel signal for the running shipment. Ship and ReShip replace it before each
        /// worker starts, and ResetAll, btnUspsReset_Click and the stop button call Set on it.
        /// </summary>
        private AutoResetEvent cancelShipment = new AutoResetEvent(false);
        private ShipRequestRepository shipRequestRepository = new ShipRequestRepository();
        /// <summary>
        /// Tray menu, built on the first close-to-tray and reused after that.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;
        private NotifyIcon notifyIcon = new NotifyIcon();
        private AutoShippingManager autoShippingManager = new AutoShippingManager();
        /// <summary>
        /// Dispatcher handed to the latest PerformShipment call. btnUspsReset_Click uses it to
        /// close the cross-border summary window owned by the shipping manager.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcherShipStation;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the window, runs the full setup pass, then launches each enabled UIStartUp action
        /// formula on its own background STA thread. Any exception from this sequence is shown as a
        /// stack-trace message instead of failing construction.
        /// </summary>
        public BaseWorkstationWindow()
        {
            try
            {
                InitializeComponent();
                this.evlaViaPackManager = new EvlaViaPackManager(this.shipRequest, this, this.Dispatcher);
                CheckBasicSettings();

                // A formula counts as enabled when IsEnabled is null or true, so formulas with no
                // flag set run. The dispatcher and closing formula lists use the same filter
                // shape.
                List<Formula> uiFormulatList = Config.FormulaList
                    .Where(p => p.FormulaCategoryType == ActionFormulaType.UIStartUp.ToString()
                        && (p.IsEnabled == null || p.IsEnabled == true)
                        && p.FormulaType == FormulaType.Action.ToString())
                    .ToList();

                if (uiFormulatList.Count > 0)
                {
                    // Published on Config before any startup formula thread starts.
                    Config.Heading = tbHeading;
                    foreach (var formula in uiFormulatList)
                    {
                        // Each formula gets its own thread and nothing waits for them, so they run
                        // concurrently. As background threads they do not keep the process alive
                        // at shutdown.
                        Thread driverThread = new Thread(delegate ()
                        {
                            ActionFormulaHelper.ExecuteFormula(formula.Name, null, null, ActionFormulaType.UIStartUp);
                        })
                        { IsBackground = true };
                        // The apartment state has to be set before Start; setting it on a started
                        // thread throws.
                        driverThread.SetApartmentState(ApartmentState.STA);
                        driverThread.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                EvlaViaMessageBox.Show(ex.StackTrace);
            }
        }
        /// <summary>
        /// Creates and starts the poll timer only when the failed auto-ship check is active. Errors
        /// are logged, not rethrown, so a bad interval setting does not stop window setup.
        /// </summary>
        private void InitializeFailedAutoShipTimer()
        {
            try
            {
                if (!HasFailedAutoShipCheckRun) return;

                // Example: interval "Mins" with value "5" gives 300 seconds, so the count
                // refreshes every five minutes.
                double intervalInSeconds = ResolveIntervalSeconds();

                // Bound to this window's dispatcher at Background priority, so Tick runs on the UI
                // thread and may touch the button directly.
                failedAutoShipTimer = new DispatcherTimer(DispatcherPriority.Background, this.Dispatcher)
                {
                    Interval = TimeSpan.FromSeconds(intervalInSeconds)
                };
                failedAutoShipTimer.Tick += FailedAutoShipTimer_Tick;
                failedAutoShipTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(
                    "InitializeFailedAutoShipTimer error: " + ex.ToString(),
                    "",
                    "InitializeFailedAutoShipTimer"
                );
            }
        }

        /// <summary>
        /// Converts the manual shipping interval setting to seconds by parsing the text value and
        /// scaling it by the unit. Example: "2" with "Hours" gives 7200, and "15" with "Mins" gives
        /// 900. An unparseable value gives 0, and any other unit leaves the number as seconds.
        /// </summary>
        private double ResolveIntervalSeconds()
        {
            var manual = Config.ERP.OrderOptions.SpecialFunctions.ManualShipping;

            double.TryParse(manual.IntervalInHrsMins, out double intervalNumber);

            if (manual.Interval == "Hours")
                intervalNumber *= 60 * 60;
            else if (manual.Interval == "Mins")
                intervalNumber *= 60;

            return intervalNumber;
        }

        /// <summary>
        /// Timer callback. Exceptions are logged so that one failed database read does not escape
        /// into the dispatcher loop.
        /// </summary>
        private void FailedAutoShipTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                RefreshFailedAutoShipmentsCountAndVisibility();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(
                    "FailedAutoShipTimer_Tick error: " + ex.ToString(),
                    "",
                    "FailedAutoShipTimer_Tick"
                );
            }
        }
        /// <summary>
        /// Central setup pass, run from the constructor and from imgSwitchMode_MouseUp. The
        /// subclass screen is initialised and settings reloaded first. The failed-ship check sets
        /// the flag that the timer block below reads. The resource check runs last, which keeps its
        /// lock on the controls from being undone by the EnabledDisabledControls(true) call earlier
        /// in the pass.
        /// </summary>
        public void CheckBasicSettings()
        {
            InitializeWorkstationScreen();
            LoadSettingsBasedOnIndicator();
            ShowHideDBValueDropdown();
            ShowHideFailedAutoShipButton();
            // A timer left from an earlier pass is restarted; one that F12 nulled is rebuilt.
            if (HasFailedAutoShipCheckRun)
            {
                if (failedAutoShipTimer == null)
                {
                    InitializeFailedAutoShipTimer();
                }
                else
                {
                    failedAutoShipTimer.Start();
                }
            }
            string evlaViaCentralUrl = System.Configuration.ConfigurationManager.AppSettings["EvlaViaCentralURL"];
            evlaViaCentralUrl = evlaViaCentralUrl.Replace("https://", "").Replace("http://", "").TrimEnd('/');

            // The heading shows which configuration scope is active. A ConfigMode value outside
            // the four cases leaves the heading text unchanged.
            if (!String.IsNullOrWhiteSpace(Config.License.CustomerPC.ConfigMode))
            {
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    tbHeading.Text = "Config Mode: " + Config.License.CompanyName;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    // Site mode looks up the site by id and falls back to the generic "Site" label
                    // when none matches.
                    var customerSite = Config.License.CustomerSites.FirstOrDefault(p => p.CustomerSiteId == Config.License.CustomerPC.CustomerSiteId);
                    if (customerSite != null)
                    {
                        tbHeading.Text = "Config Mode: " + customerSite.SiteName;
                    }
                    else
                    {
                        tbHeading.Text = "Config Mode: Site";
                    }
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    tbHeading.Text = "Config Mode: PC Specific";
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    tbHeading.Text = "Config Mode: Group Specific";
                }
            }
            Process process = new Process();
            process.Start();

            // Any error or warning from the Process check shows the alert icon, which opens
            // SummaryWindow, and locks the input controls; a clean check enables input.
            if ((process.Errors.Count > 0) || (process.Warnings.Count > 0))
            {
                imgAlert.Visibility = Visibility.Visible;
                EnabledDisabledControls(false);
            }
            else
            {
                imgAlert.Visibility = Visibility.Collapsed;
                EnabledDisabledControls(true);
            }

            // Display Syspro/Syteline button based on ERP
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                // Syspro shows the delivery/dispatch radios only when dynamic document mode
                // switching is on, with the current mode pre-checked. Datascope mode hides them
                // again even when switching is on.
                if (!Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsDynamicDocumentModeSwitching)
                {
                    rdbtnDeliveryNote.Visibility = rdbtnDispatchNote.Visibility = lblDelivery.Visibility = lblDispatch.Visibility = Visibility.Hidden;
                }
                else
                {
                    rdbtnDeliveryNote.Visibility = rdbtnDispatchNote.Visibility = lblDelivery.Visibility = lblDispatch.Visibility = Visibility.Visible;

                    if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery)
                    {
                        rdbtnDeliveryNote.IsChecked = true;
                    }
                    else if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
                    {
                        rdbtnDispatchNote.IsChecked = true;
                    }
                    else if (Config.ERP.Syspro.Mode == SysproConfigMode.Datascope)
                    {
                        rdbtnDeliveryNote.Visibility = rdbtnDispatchNote.Visibility = lblDelivery.Visibility = lblDispatch.Visibility = Visibility.Hidden;
                    }
                }
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString() || Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Syteline))
            {
                // Syteline hides every mode radio first and then shows the relevant set: Pick/Pack
                // in pick-pack-ship mode, or SRO/TRO/CO when dynamic switching is on. A Pick
                // setting checks Pick, and any other value checks Pack.
                var isSPSMode = Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip;
                lblPick.Visibility = rdbtnPick.Visibility = lblPack.Visibility = rdbtnPack.Visibility = Visibility.Hidden;
                lblSRO.Visibility = rdbtnSRO.Visibility = lblTRO.Visibility = rdbtnTRO.Visibility = lblCO.Visibility = rdbtnCO.Visibility = Visibility.Hidden;

                if (isSPSMode)
                {
                    lblPick.Visibility = rdbtnPick.Visibility = lblPack.Visibility = rdbtnPack.Visibility = Visibility.Visible;

                    if (Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pick)
                    {
                        rdbtnPick.IsChecked = true;
                    }
                    else
                    {
                        rdbtnPack.IsChecked = true;
                    }
                }
                else
                {
                    if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.IsDynamicDocumentModeSwitching)
                    {
                        lblSRO.Visibility = rdbtnSRO.Visibility = lblTRO.Visibility = rdbtnTRO.Visibility = lblCO.Visibility = rdbtnCO.Visibility = Visibility.Visible;
                        if (Config.ERP.Syteline.Mode == SytelineConfigMode.CO)
                        {
                            rdbtnCO.IsChecked = true;
                        }
                        else if (Config.ERP.Syteline.Mode == SytelineConfigMode.SRO)
                        {
                            rdbtnSRO.IsChecked = true;
                        }
                        else if (Config.ERP.Syteline.Mode == SytelineConfigMode.TRO)
                        {
                            rdbtnTRO.IsChecked = true;
                        }
                    }
                }
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Prinetra) || Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Prinetra))
            {
                // Prinetra's PickTicket/Transfer radios follow the same show-and-precheck pattern
                // as Syspro.
                if (!Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsDynamicDocumentModeSwitching)
                {
                    rdbtnP21PickTicket.Visibility = rdbtnP21Tro.Visibility = lblP21PickTicket.Visibility = lblP21Tro.Visibility = Visibility.Hidden;
                }
                else
                {
                    rdbtnP21PickTicket.Visibility = rdbtnP21Tro.Visibility = lblP21PickTicket.Visibility = lblP21Tro.Visibility = Visibility.Visible;

                    if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
                    {
                        rdbtnP21PickTicket.IsChecked = true;
                    }
                    else if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.Transfer)
                    {
                        rdbtnP21Tro.IsChecked = true;
                    }
                }
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9))
            {
                // BrironixE9 needs a release number alongside the order number; see
                // ComposeOrderReleaseNumber.
                lblOrderRelease.Visibility = txtOrderRelease.Visibility = Visibility.Visible;
            }

            // These three checks hide each ERP's mode radios whenever a different ERP is licensed,
            // so only the licensed ERP's controls can remain visible.
            if (Config.License.ERPName != ERPName.SYSPRO.ToString())
            {
                rdbtnDeliveryNote.Visibility = rdbtnDispatchNote.Visibility = lblDelivery.Visibility = lblDispatch.Visibility = Visibility.Hidden;
            }

            if (Config.License.ERPName != ERPName.Syteline.ToString() && Config.License.ERPName != EnumHelper.GetEnumDescription(ERPName.Syteline))
            {
                lblSRO.Visibility = rdbtnSRO.Visibility = lblTRO.Visibility = rdbtnTRO.Visibility = lblCO.Visibility = rdbtnCO.Visibility = Visibility.Hidden;
            }

            if (Config.License.ERPName != EnumHelper.GetEnumDescription(ERPName.Prinetra) && Config.License.ERPName != EnumHelper.GetEnumDescription(ERPName.Prinetra))
            {
                rdbtnP21PickTicket.Visibility = rdbtnP21Tro.Visibility = lblP21PickTicket.Visibility = lblP21Tro.Visibility = Visibility.Hidden;
            }

            // All three feature icons start collapsed and are shown only by the checks below, so a
            // repeated setup pass after a settings change can hide them again.
            imgBulkShipping.Visibility = imgCrossBorder.Visibility = imgSwitchMode.Visibility = Visibility.Collapsed;
            // The bulk shipping flag is read from the Syspro order options. When it is set,
            // DisableControlsForPickPackShip also adjusts the Syteline pick-pack screen.
            if (Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.IsBulkShipping)
            {
                imgBulkShipping.Visibility = Visibility.Visible;
                DisableControlsForPickPackShip();
            }

            AccountRepository repo = new AccountRepository();
            // Cross-border consolidation is offered when at least one FedEx account has
            // IsEvlaViaConsolidation set.
            int accountCount = repo.GetAll(Carriers.FedEx.ToString()).Where(p => p.IsEvlaViaConsolidation).Count();
            if (accountCount > 0)
            {
                imgCrossBorder.Visibility = Visibility.Visible;
            }

            if (Config.License.ERPName == ERPName.Syteline.ToString() || Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Syteline))
            {
                if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowParentModeSwitching)
                {
                    imgSwitchMode.Visibility = Visibility.Visible;
                }
            }

            // Reset is enabled here whatever the earlier EnabledDisabledControls call did, since
            // that call sets Reset to the opposite of the input state. Blocks further down may
            // disable it again.
            btnReset.IsEnabled = true;

            CarrierRateLimitApplier.Apply();

            // Automated shipping swaps the manual screen for the auto-shipment summary panel and
            // starts the auto shipping manager unless the saved state says it is stopped. Without
            // automated shipping the manual screen is shown and the auto timer stopped.
            if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled)
            {
                spWorkstationScreen.Visibility = Visibility.Collapsed;
                spAutoShipmentDetails.Visibility = Visibility.Visible;
                LoadAutoShipmentSummary(autoShippingManager.autoShipment.IsRunning);
                if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsStopped)
                {
                    lblStatus.Content = "Stopped";
                    btnStopAutoShipment.Content = "RE-START AUTO SHIPMENT";
                }
                else
                {
                    lblStatus.Content = "Running";
                    btnStopAutoShipment.Content = "STOP AUTO SHIPMENT";
                    autoShippingManager.StartAutoShipping(this, cancelShipment);
                }
            }
            else
            {
                spWorkstationScreen.Visibility = Visibility.Visible;
                spAutoShipmentDetails.Visibility = Visibility.Collapsed;
                autoShippingManager.StopTimer();
            }

            // Brironix PackStation integration, and Syspro with the PackingProgram packaging type,
            // lock the manual input and the reset button.
            bool isERPIntegrationWithPacklink = Config.License.ERPName == ERPName.SYSPRO.ToString()
                && Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.PackingProgram.ToString();

            if (
                   ((Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9)) && (Config.License.IntegrationMode == BrironixIntegrationMode.PackStation.ToString()))
                || (isERPIntegrationWithPacklink)
                )
            {
                EnabledDisabledControls(false);
                btnReset.IsEnabled = false;
            }

            // UIDispatcherBackgroundThread formulas take over the screen on one background STA
            // thread. A fresh cancel event is stored on Config before the thread starts, so
            // btnAbortThread_Click signals this run.
            List<Formula> lstFormulas = Config.FormulaList
               .Where(p => p.FormulaCategoryType == ActionFormulaType.UIDispatcherBackgroundThread.ToString()
                   && (p.IsEnabled == null || p.IsEnabled == true)
                   && p.FormulaType == FormulaType.Action.ToString())
               .ToList();

            if (lstFormulas.Count() > 0)
            {
                Config.CancelUIDispatcherFormula = new AutoResetEvent(false);
                UIDispatcherBackgroundThread = new Thread(delegate ()
                {
                    ExecuteUIDispatcherBackgroundThread(lstFormulas
                        .Where(p => p.FormulaCategoryType == ActionFormulaType.UIDispatcherBackgroundThread.ToString()).ToList());
                });
                UIDispatcherBackgroundThread.Name = "FormulaBackgroundThread";
                UIDispatcherBackgroundThread.IsBackground = true;
                UIDispatcherBackgroundThread.SetApartmentState(ApartmentState.STA);
                UIDispatcherBackgroundThread.Start();
            }

            // Independent tasks come from the repository in two lists. Scheduled tasks go to
            // IndependentThreadManager, and each non-scheduled task runs once on its own thread.
            // The shared cancel event is replaced before any of them starts.
            IndependentThreadRepository independentThreadRepo = new IndependentThreadRepository();
            var independentScheduleList = independentThreadRepo.GetScheduledTasks();
            var independentNonScheduleList = independentThreadRepo.GetNonScheduledTasks();
            Config.CancelIndependentThreadFormula = new AutoResetEvent(false);
            Config.Heading = tbHeading;

            // With independent threads turned off in the admin options, any manager left running
            // from an earlier pass is stopped.
            if (Config.SystemSetup.AdminOptions.IsIndependentThreadEnable)
            {
                if (independentScheduleList.Count > 0)
                    IndependentThreadManager.StartIndependentThread(this, independentScheduleList);

                foreach (var task in independentNonScheduleList)
                {
                    Thread driverThread = new Thread(delegate ()
                    {
                        RunIndependentBackgroundThread(task, Config.CancelIndependentThreadFormula);
                    });
                    driverThread.IsBackground = true;
                    driverThread.SetApartmentState(ApartmentState.STA);
                    driverThread.Start();
                }
            }
            else
            {
                IndependentThreadManager.Stop();
            }

            // InitiateEvlaViaPack needs evlaViaPackManager, which the constructor creates before
            // calling this method; either of the last two steps may lock the input enabled
            // earlier.
            InitiateEvlaViaPack();
            CheckIfEvlaViaResourceAvailable();
        }
        /// <summary>
        /// Reloads the whole configuration when the database records a settings update newer than
        /// the last load. It is skipped in PC-specific mode and when no load marker exists. Ship
        /// calls it too, so each shipment starts from current settings.
        /// </summary>
        private void LoadSettingsBasedOnIndicator()
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString()
                && Config.LogLoadSetting != null)
            {
                LogSettingRepository repo = new LogSettingRepository();
                LogUpdateSetting logUpdateSetting = repo.GetLogUpdateSetting();
                if (logUpdateSetting != null
                    && logUpdateSetting.UpdatedDate > Config.LogLoadSetting.LastReadDate)
                {
                    Config.LoadSettings();
                }
            }
        }
        /// <summary>
        /// Checks that every resource the workstation needs has a mapping. Default reports with a
        /// target printer must carry a resource id, and any resource id must resolve. A configured
        /// scale needs a "Scale" mapping, and the international document printer mapping must exist
        /// with a value. The first failure shows one message, logs it, locks input and ends the
        /// check, so later problems surface only once it is fixed.
        /// </summary>
        private void CheckIfEvlaViaResourceAvailable()
        {
            EvlaViaResourceRepository resourceRepo = new EvlaViaResourceRepository();
            CustomerReportingRepository reportingRepo = new CustomerReportingRepository();

            List<CustomerReporting> defaultReportList = reportingRepo.GetByType(SLCDocumentType.Default.ToString());
            foreach (CustomerReporting customerReporting in defaultReportList)
            {
                if (!String.IsNullOrWhiteSpace(customerReporting.TargetPrinter))
                {
                    // A report without a target printer may lack a resource id; a report with a
                    // printer must have one.
                    if (!customerReporting.Resource_Id.HasValue)
                    {
                        EvlaViaMessageBox.Show("No EvlaVia Resource Mapping found for " + customerReporting.ReportName + ". Please contact your administrator.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        LogHelper.LogMessage("No EvlaVia Resource Mapping found for " + customerReporting.ReportName + ".", "", "CheckIfEvlaViaResourceAvailable");
                        EnabledDisabledControls(false);
                        return;
                    }
                }
                // Also reached for reports without a target printer, so any resource id present
                // must still resolve to a mapping.
                if (customerReporting.Resource_Id != null)
                {
                    int resourceId = customerReporting.Resource_Id.Value;
                    EvlaViaResourceMapping evlaViaResourceMapping = resourceRepo.GetResourceMappingByResourceId(resourceId);
                    if (evlaViaResourceMapping == null)
                    {
                        EvlaViaMessageBox.Show("No EvlaVia Resource Mapping found for " + customerReporting.ReportName + ". Please contact your administrator.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        LogHelper.LogMessage("No EvlaVia Resource Mapping found for " + customerReporting.ReportName + ".", "", "CheckIfEvlaViaResourceAvailable");
                        EnabledDisabledControls(false);
                        return;
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(Config.SystemSetup.DeviceSetup.ScaleSetup.ScaleName))
            {
                EvlaViaResourceMapping evlaViaResourceMappingScale = resourceRepo.GetResourceMappingByConfigFieldName("Scale");
                if (evlaViaResourceMappingScale == null)
                {
                    EvlaViaMessageBox.Show("No EvlaVia Resource Mapping found for Scale. Please contact your administrator.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    LogHelper.LogMessage("No EvlaVia Resource Mapping found for Scale.", "", "CheckIfEvlaViaResourceAvailable");
                    EnabledDisabledControls(false);
                    return;
                }
            }

            // Looked up by the config field name exactly as stored. A mapping with a blank
            // ResourceValue fails the same way as a missing one.
            EvlaViaResourceMapping evlaViaResourceMappingInternalPrinter = resourceRepo.GetResourceMappingByConfigFieldName("InternaltionalDocPrinter");
            if (evlaViaResourceMappingInternalPrinter == null || string.IsNullOrWhiteSpace(evlaViaResourceMappingInternalPrinter.ResourceValue))
            {
                EvlaViaMessageBox.Show("No EvlaVia Resource Mapping found for International Doc Printer. Please contact your administrator.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                LogHelper.LogMessage("No EvlaVia Resource Mapping found for International Doc Printer.", "", "CheckIfEvlaViaResourceAvailable");
                EnabledDisabledControls(false);
                return;
            }
        }

        /// <summary>
        /// Body of each non-scheduled independent thread. It logs the start, skips the formula if
        /// cancellation was already requested, runs the formula against the current shipRequest,
        /// and logs completion or the exception.
        /// </summary>
        private void RunIndependentBackgroundThread(IndependentThread task, AutoResetEvent cancelEvent)
        {
            try
            {
                LogHelper.LogMessage($"Starting non-scheduled independent thread for: {task.FormulaName}", "", "RunIndependentBackgroundThread");

                // WaitOne(0) polls without blocking. On an AutoResetEvent a successful poll also
                // resets the event, so one Set is seen by one polling thread.
                if (cancelEvent.WaitOne(0))
                {
                    LogHelper.LogMessage($"Cancellation requested before executing: {task.FormulaName}", "", "RunIndependentBackgroundThread");
                    return;
                }

                // The shipRequest field is read when the formula starts, so the formula works on
                // whatever request the window holds at that moment.
                ActionFormulaHelper.ExecuteFormula(task.FormulaName, shipRequest, null, ActionFormulaType.UIIndependentBackgroundThread);

                LogHelper.LogMessage($"Completed independent thread for: {task.FormulaName}", "", "RunIndependentBackgroundThread");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"Exception in RunIndependentBackgroundThread ({task.FormulaName}): {ex}", "", "RunIndependentBackgroundThread");
            }
        }

        /// <summary>
        /// Decides whether the failed auto-ships button and its poll apply. The button starts
        /// hidden and the flag false. It stays off when automated shipping is on, the manual
        /// failed-auto-ship option is off, or the central connection string is empty or invalid.
        /// The count is refreshed and the flag set only when every guard passes, so an exception
        /// from the refresh leaves the flag false.
        /// </summary>
        private void ShowHideFailedAutoShipButton()
        {
            try
            {
                btnFailedAutoShipments.Visibility = Visibility.Collapsed;
                HasFailedAutoShipCheckRun = false;

                if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled) return;
                if (!Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.IsFailedAutoShip) return;
                if (Config.ERP.EvlaViaCentral.GetConnectionString() == string.Empty) return;
                if (Config.ERP.EvlaViaCentral.IsValidConnection() == false) return;

                RefreshFailedAutoShipmentsCountAndVisibility();
                HasFailedAutoShipCheckRun = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
            }
        }
        /// <summary>
        /// Counts failed records and shows the button with that count; a count of 3 gives "FAILED
        /// AUTO SHIPS (3)". A count of zero leaves it hidden. It runs on the UI thread, from the
        /// timer, setup and dispatcher-invoked paths.
        /// </summary>
        private void RefreshFailedAutoShipmentsCountAndVisibility()
        {
            FailedAutoShipRepository fr = new FailedAutoShipRepository();
            int count = fr.GetByStatus(AutoShipmentStatus.Failed.ToString());

            btnFailedAutoShipments.Visibility = Visibility.Collapsed;
            if (count > 0)
            {
                btnFailedAutoShipmentsText.Text = string.Format("FAILED AUTO SHIPS ({0})", count);
                btnFailedAutoShipments.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Initialises the EvlaViaPack manager with true only when EvlaViaPack is the packaging
        /// type. In its UIShipping and DisconnectedUIShipping modes the manual input is locked
        /// first.
        /// </summary>
        private void InitiateEvlaViaPack()
        {
            if (Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.EvlaViaPack.ToString())
            {
                bool IsConnectionMode = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.UIShipping.ToString();
                bool IsDisconnectedMode = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString();
                bool IsDisconnectedUIMode = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString();

                if (IsConnectionMode || IsDisconnectedMode)
                {
                    EnabledDisabledControls(false);
                }
                evlaViaPackManager.Initialize(true);
            }
            else
            {
                evlaViaPackManager.Initialize(false);
            }
        }
        /// <summary>
        /// Runs on the background formula thread. It hides the workstation panel behind the
        /// progress panel, disables input, runs each formula in list order, then restores the panel
        /// and the saved enabled state. Each UI change goes through Dispatcher.Invoke because this
        /// thread does not own the controls.
        /// </summary>
        private void ExecuteUIDispatcherBackgroundThread(List<Formula> lstFormulas)
        {
            IsUIDispatcherFormulaRunning = true;
            this.Dispatcher.Invoke(new Action(() =>
            {
                spWorkstationScreen.Visibility = Visibility.Collapsed;
                spBackgroundThread.Visibility = Visibility.Visible;
                // Captured before EnabledDisabledControls(false) changes it, so the restore step
                // can return the screen to its prior state.
                isWorkStationScreenEnabled = btnReset.IsEnabled;
                EnabledDisabledControls(false);
                btnReset.IsEnabled = false;
            }));

            foreach (var formula in lstFormulas)
            {
                // The label shows the formula now running, with the short time as content and the
                // full date and time as tooltip.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    lblFormulaName.Content = formula.Name;
                    lblRunAt.Content = DateTime.Now.ToString("hh:mm:ss tt");
                    lblRunAt.ToolTip = DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt");
                }));

                // Formulas run one after another. A formula that blocks delays the restore step,
                // which btnAbortThread_Click can force.
                ActionFormulaHelper.ExecuteFormula(formula.Name, shipRequest, null, ActionFormulaType.UIDispatcherBackgroundThread);
            }

            IsUIDispatcherFormulaRunning = false;
            this.Dispatcher.Invoke(new Action(() =>
            {
                spWorkstationScreen.Visibility = Visibility.Visible;
                spBackgroundThread.Visibility = Visibility.Collapsed;
                EnabledDisabledControls(isWorkStationScreenEnabled);
                btnReset.IsEnabled = isWorkStationScreenEnabled;
            }));
        }
        /// <summary>
        /// Refreshes the auto-shipment summary. It stores the running state, finishes a stop that
        /// was deferred while a run was processing, and computes the next run time from the last
        /// recorded auto shipment. UI work goes through Dispatcher.Invoke, so it can be called from
        /// a non-UI thread. With no recorded auto shipment the time labels are left as they are.
        /// </summary>
        public void LoadAutoShipmentSummary(bool isRunning)
        {
            IsAutoShipmentProcessing = isRunning;
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (isRunning)
                {
                    lblProcessing.Content = "True";
                }
                else
                {
                    lblProcessing.Content = "False";
                    // A disabled stop button means btnStopAutoShipment_Click asked to stop during
                    // a run. Once the run reports it is not processing, the stop is completed here
                    // and the button comes back as a restart button.
                    if (btnStopAutoShipment.IsEnabled == false)
                    {
                        Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsStopped = true;
                        autoShippingManager.StopTimer();
                        lblStatus.Content = "Stopped";
                        btnStopAutoShipment.Content = "RE-START AUTO SHIPMENT";
                        btnStopAutoShipment.IsEnabled = true;
                    }
                }
            }));

            AutoShipmentRepository repo = new AutoShipmentRepository();
            AutoShipment autoShipment = repo.GetLastAutoShipment();
            if (autoShipment != null)
            {
                int intervalNumber;
                // The interval is converted to seconds as in ResolveIntervalSeconds but parsed as
                // an integer. A fractional value such as "1.5" fails to parse and yields 0.
                int.TryParse(Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IntervalInHrsMins, out intervalNumber);

                if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval == "Hours") intervalNumber = intervalNumber * (60 * 60);
                else if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval == "Mins") intervalNumber = intervalNumber * 60;

                var now = DateTime.Now;
                var isWeekend = now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday;
                // Start and end join today's date with the configured time strings. A string that
                // does not parse leaves DateTime.MinValue.
                var startTime = now.ToShortDateString() + " " + Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.StartTime;
                var endTime = now.ToShortDateString() + " " + Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.EndTime;
                DateTime start; DateTime.TryParse(startTime, out start);
                DateTime end; DateTime.TryParse(endTime, out end);

                // Example with a 30-minute interval and a window of 08:00 to 17:00: at 10:00 the
                // next run is 10:30. At 18:00 now is past the end, so it is tomorrow 08:00 plus 30
                // minutes, 08:30. At 06:00 it is today 08:30.
                DateTime nextShipmentStartTime = DateTime.Now.AddSeconds(intervalNumber);
                if (now < start || now > end)
                {
                    nextShipmentStartTime = (now > end ? start.AddDays(1) : start).AddSeconds(intervalNumber);
                }

                // On Saturday or Sunday with weekends excluded, the window start moves forward to
                // Monday and the interval is added; a Saturday start of 08:00 with 30 minutes
                // gives Monday 08:30. The single & evaluates both operands.
                if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsExcludeWeekend & isWeekend)
                {
                    DateTime next = GetNextWeekday(start, DayOfWeek.Monday);
                    nextShipmentStartTime = next.AddSeconds(intervalNumber);
                }

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (autoShipment.StartedAt != null)
                    {
                        lblLastRunTime.Content = autoShipment.StartedAt.Value.ToString("hh:mm:ss tt");
                        lblLastRunTime.ToolTip = autoShipment.StartedAt.Value.ToString("MM/dd/yyyy hh:mm:ss tt");
                    }
                    // A stopped service shows "-" for the next run instead of the computed time.
                    if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsStopped)
                    {
                        lblNextRunTime.Content = "-";
                        lblNextRunTime.ToolTip = "";
                    }
                    else
                    {
                        lblNextRunTime.Content = nextShipmentStartTime.ToString("hh:mm:ss tt");
                        lblNextRunTime.ToolTip = nextShipmentStartTime.ToString("MM/dd/yyyy hh:mm:ss tt");
                    }
                }));
            }
        }
        /// <summary>
        /// Sets up the Syteline pick-pack-ship screen for the current step. Pack treats the input
        /// as a shipment id and locks boxes, batch and multiple orders. Pick treats it as a pick
        /// list id, unlocks them and hides bulk shipping. Other ERPs and modes are left alone.
        /// EnabledDisabledControls calls it after every enable change, so its locks win over a
        /// general enable.
        /// </summary>
        public void DisableControlsForPickPackShip()
        {
            if (Config.License.ERPName == ERPName.Syteline.ToString() || Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Syteline))
            {
                if (Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip)
                {
                    if (Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pack)
                    {
                        lblOrderNumberHeading.Content = "Shipment Id";
                        txtBoxes.IsEnabled = false;
                        chkBatchShipment.IsEnabled = false;
                        chkMultipleOrders.IsEnabled = false;
                        // In Pack the bulk shipping icon is shown again when the Syspro bulk flag
                        // is set, since Pick hides it.
                        if (Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.IsBulkShipping) imgBulkShipping.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        lblOrderNumberHeading.Content = "Pick List Id";
                        txtBoxes.IsEnabled = true;
                        chkBatchShipment.IsEnabled = true;
                        chkMultipleOrders.IsEnabled = true;
                        imgBulkShipping.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
        /// <summary>
        /// Shows the ERP database picker only when alternative data sources are on and at least two
        /// qualified connections exist; it then binds the list and preselects the connection marked
        /// primary. AddParentOrder treats a hidden picker as connection id 0.
        /// </summary>
        private void ShowHideDBValueDropdown()
        {
            if (!Config.ERP.IsAlternativeDataSource) //If alternative data source implementation is off then no need to show database (connection name)
            {
                lblErpDBValue.Visibility = Visibility.Hidden;
                comboErpDBValue.Visibility = Visibility.Hidden;
                return;
            }
            ERPDataSourceRepository repo = new ERPDataSourceRepository();
            var lst = repo.GetAllQualifiedConnections(false);
            if (lst.Count < 2) //If database is only 1 then no need to show dropdown
            {
                lblErpDBValue.Visibility = Visibility.Hidden;
                comboErpDBValue.Visibility = Visibility.Hidden;
                return;
            }
            lblErpDBValue.Visibility = Visibility.Visible;
            comboErpDBValue.Visibility = Visibility.Visible;
            comboErpDBValue.ItemsSource = lst;
            var connectionId = lst.FirstOrDefault(p => p.IsPrimary);
            comboErpDBValue.SelectedValue = connectionId.Id;
        }
        #endregion

        #region Base Events
        /// <summary>
        /// Implemented by each ERP subclass; ResetControls calls it on the UI thread after each
        /// reset.
        /// </summary>
        protected abstract void ActivateERPScreen();

        /// <summary>
        /// Dragging the bound element moves the window; DragMove needs the left mouse button held
        /// down.
        /// </summary>
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        /// <summary>
        /// Implemented by each ERP subclass. It runs first in CheckBasicSettings and again whenever
        /// a mode radio changes.
        /// </summary>
        protected abstract void InitializeWorkstationScreen();
        /// <summary>
        /// F12 opens configuration and F9 resets a running transaction. F12 is ignored during a
        /// transaction or while automated shipping is running, and refused with a message while the
        /// dispatcher formula thread runs. Otherwise ERP functions, the auto timer, the independent
        /// threads and the failed-ship timer are stopped before the dialog opens.
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.F12 && !IsTransactionInProgress)
                {
                    if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled)
                        if (!Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsStopped) return;

                    if (IsUIDispatcherFormulaRunning)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            EvlaViaMessageBox.Show("You can't go to Confuguration screen as UI Dispatcher formula thread is running.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                        return;
                    }

                    // Created before the password check, but shown only after authentication
                    // succeeds or when no password is required.
                    MainWindow mainWindow = new MainWindow("");
                    bool isAuthenticated = true;

                    StopERPFunctions();
                    autoShippingManager.StopTimer();
                    IndependentThreadManager.Stop();
                    if (failedAutoShipTimer != null)
                    {
                        failedAutoShipTimer.Stop();
                        // Nulled rather than only stopped, so the next CheckBasicSettings builds a
                        // new timer with the interval from the possibly edited settings.
                        failedAutoShipTimer = null;
                    }
                    if (Config.SystemSetup.AdminOptions.PasswordControl.PasswordProtect)
                    {
                        PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("Config");
                        // A false dialog result skips opening configuration, though the background
                        // work above stays stopped.
                        isAuthenticated = (bool)passwordProtectionWindow.ShowDialog();
                        mainWindow.IsConfigurationAccess = true;
                    }

                    if (isAuthenticated)
                    {
                        mainWindow.Owner = this;
                        mainWindow.ShowDialog();
                    }
                }
                else if (e.Key == Key.F9 && IsTransactionInProgress)
                {
                    ResetAll();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Routes the Ship click. Syspro with the PackingProgram packaging type hands the order
        /// number to the Syspro subclass's scan manager. EvlaViaPack in disconnected UI mode hands
        /// it to the pack manager, and everything else goes through ShipSingleOrder. The cast
        /// requires a SysproWorkstationWindow whenever Syspro is licensed.
        /// </summary>
        private void btnShip_Click(object sender, RoutedEventArgs e)
        {
            bool isSysproErpImport = Config.License.ERPName == ERPName.SYSPRO.ToString();
            bool isPacklinkConfigured = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.PackingProgram.ToString();
            bool isEvlaViaPackConfigured = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.EvlaViaPack.ToString();
            bool isEvlaViaPackDisconnectedUI = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString();

            if (isSysproErpImport && isPacklinkConfigured)
            {
                (this as SysproWorkstationWindow).riteScanManager.BeginTransaction(txtOrderNumber.Text, true);
            }
            else if (isEvlaViaPackConfigured && isEvlaViaPackDisconnectedUI)
            {
                evlaViaPackManager.BeginDisconnectedUIShipment(txtOrderNumber.Text);
            }
            else
            {
                ShipSingleOrder();
            }
        }
        /// <summary>
        /// Locks input, loads the parent order and starts the shipment. A validation failure, an
        /// unloaded order or an exception resets the screen instead; exceptions are also logged and
        /// shown.
        /// </summary>
        public void ShipSingleOrder()
        {
            this.EnabledDisabledControls(false);
            try
            {
                if (!AddParentOrder())
                {
                    ResetControls();
                    return;
                }
            }
            catch (Exception ex)
            {
                ResetControls();
                LogHelper.LogMessage(ex.StackTrace, "", "ShipSingleOrder");
                EvlaViaMessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            this.Ship();
        }
        /// <summary>
        /// Validates the input, pushes the selected database and Syspro mode into Config, loads the
        /// order and adds it to shipRequest as the parent. It returns false without adding anything
        /// when validation fails or the order manager reports the order did not load. Subclasses
        /// may override it.
        /// </summary>
        protected virtual bool AddParentOrder()
        {
            if (IsInvalidInput())
            {
                return false;
            }

            // A hidden picker yields 0. A visible one must have a selection, which IsInvalidInput
            // has already checked.
            Config.ERP.ConnectionId = comboErpDBValue.Visibility != Visibility.Hidden ? Convert.ToInt32(comboErpDBValue.SelectedValue) : 0;

            if (rdbtnDeliveryNote.Visibility == Visibility.Visible)
            {
                // IsChecked.Value is read only while the radios are visible, and the Syspro mode
                // follows whichever one is checked.
                if (rdbtnDeliveryNote.IsChecked.Value) Config.ERP.Syspro.Mode = SysproConfigMode.Delivery;
                else if (rdbtnDispatchNote.IsChecked.Value) Config.ERP.Syspro.Mode = SysproConfigMode.Dispatch;
            }

            string orderId = txtOrderNumber.Text.Trim();
            if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9))
            {
                // BrironixE9 order ids are combined with the release number; see
                // ComposeOrderReleaseNumber.
                orderId = ComposeOrderReleaseNumber(orderId, txtOrderRelease.Text.Trim());
            }

            OrderManager manager = new OrderManager();
            Order parentOrder = manager.GetOrderByOrderId(orderId);

            if (manager.IsOrderLoaded == false) return false;

            parentOrder.IsParent = true;
            shipRequest.Orders.Add(parentOrder);
            return true;
        }
        /// <summary>
        /// Joins the order and the release with a dash unless the order already has one. Example:
        /// "12345" and "2" give "12345-2", while "12345-1" is returned unchanged and the release
        /// box is ignored.
        /// </summary>
        private string ComposeOrderReleaseNumber(string parentOrderId, string orderReleaseNumber)
        {
            if (parentOrderId.Contains("-")) return parentOrderId;
            return parentOrderId + "-" + orderReleaseNumber;
        }
        /// <summary>
        /// Lets a caller supply a prebuilt request, which replaces the window's field before the
        /// normal Ship path runs.
        /// </summary>
        public void Ship(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            Ship();
        }
        /// <summary>
        /// Starts a shipment of shipRequest. The subclass may veto it first. Then the multi-order
        /// and carrier-override flags are set, settings reloaded, the transaction flags raised and
        /// a fresh cancel event created before PerformShipment starts on a background STA thread.
        /// The method returns once the thread has started.
        /// </summary>
        public void Ship()
        {
            if (!ValidateOrderDetails())
            {
                ResetControls();
                return;
            }
            shipRequest.IsMultiOrder = shipRequest.Orders.Count > 1;

            this.Dispatcher.Invoke(new Action(() =>
            {
                // Read through the dispatcher so the call works from whichever thread calls Ship;
                // the cast treats the checkbox as two-state.
                shipRequest.IsCarrierOverride = (bool)chkCarrierOverride.IsChecked;
            }));

            LoadSettingsBasedOnIndicator();
            IsTransactionInProgress = true;
            Config.IsTransactionInProgress = true;
            // Replaced before the worker starts, so a Set left over from an earlier reset or stop
            // does not cancel this shipment at once.
            cancelShipment = new AutoResetEvent(false);

            Thread driverThread = new Thread(delegate ()
            {
                PerformShipment(this.Dispatcher);
            })
            { IsBackground = true };
            driverThread.SetApartmentState(ApartmentState.STA);
            driverThread.Start();
            bool isPackingProgramShipment = shipRequest.IsPackingProgramShipment;
        }
        /// <summary>
        /// Runs on the shipment thread. It clears the cache if configured, ships through a new
        /// ShippingManager and handles the outcome. Successful Purolator_U and SpeeDee shipments
        /// return early with the label-printed button shown. Failures are logged, stored on
        /// shipRequest and shown. The finally block shows the bulk final step, reports BrironixE9
        /// PackStation failures, files Datascope input and finalises the shipment.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> PerformShipment(System.Windows.Threading.Dispatcher dispatcher)
        {
            bool isSpeeDeeOrPurolator = false;
            bool isShipped = false;
            shippingManager = new ShippingManager();
            try
            {
                dispatcherShipStation = dispatcher;
                if (Config.SystemSetup.AdminOptions.OperatorOptions.IsClearCache)
                {
                    Config.EvlaViaCache.ClearAll();
                }
                isShipped = shippingManager.Ship(shipRequest, cancelShipment, this, dispatcher);
                if (isShipped)
                {
                    // For these two carriers btnLabelPrinted_Click finishes the shipment, so the
                    // screen switches to that button and Reset while other input stays locked.
                    if (shipRequest.Carrier == Carriers.Purolator_U.ToString() || shipRequest.Carrier == Carriers.SpeeDee.ToString())
                    {
                        ShowPurolatorButton();
                        EnabledDisabledControlsForPurolator(true);
                        isSpeeDeeOrPurolator = true;
                        // The return still runs the finally block below, where
                        // isSpeeDeeOrPurolator keeps it from calling FinalizeShipment.
                        return isShipped;
                    }
                }
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.LogEntityValidationException(ex);
                // The entity validation message is stored as it is, while other exceptions store
                // the full ToString with the stack trace; both show only the message.
                shipRequest.ErrorMessage = ex.Message;
                ShowShipmentError(ex.Message);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                shipRequest.ErrorMessage = ex.ToString();
                ShowShipmentError(ex.Message);
            }
            finally
            {
                // Bulk shipments end with the final step of the bulk shipping window, shown
                // modally on the UI thread before the shipment is finalised.
                if (isShipped && shipRequest.IsBulkShipment)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        BulkShippingWindow bulkShippingWindow = new BulkShippingWindow(shipRequest);
                        bulkShippingWindow.LoadFinalStep();
                        bulkShippingWindow.ShowDialog();
                    }));
                }

                // A failed BrironixE9 PackStation shipment writes the error to a log file named
                // with the current tick count and sends it through the hub proxy with this
                // station's id.
                if (!isShipped && Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9))
                {
                    if (Config.License.IntegrationMode == (BrironixIntegrationMode.PackStation.ToString()))
                    {
                        string fileName = "EvlaViaBrironixError-" + DateTime.Now.Ticks.ToString() + ".txt";
                        LogHelper.LogMessage(shipRequest.ErrorMessage, fileName);
                        // The shipment thread has no synchronisation context, so code after this
                        // await continues on a thread-pool thread. The remaining steps reach the
                        // controls only through Dispatcher.Invoke.
                        await Config.HubProxy.Invoke("SendOutputFile", new object[3]
                        {
                            shipRequest.ErrorMessage,
                            true,
                            Config.ERP.Brironix.StationId
                        });
                    }
                }

                // Datascope requests carry their input file path in CustomField, and the file is
                // moved whatever the outcome.
                if (shipRequest.IsDataScopeShipment)
                {
                    FinalizeDatascopeShipment(isShipped);
                }

                // A reset during the shipment has already saved the request and cleared
                // IsTransactionInProgress in ResetAll, so finalising is skipped to avoid a second
                // save and reset.
                if (!isSpeeDeeOrPurolator && IsTransactionInProgress)
                {
                    FinalizeShipment();
                }
            }
            return isShipped;
        }

        /// <summary>
        /// Moves the Datascope input file into a "Shipped" or "Errors" subfolder of the configured
        /// file location, creating the folder if needed. On success a CustomField ending in
        /// order1.txt lands as FileLocation\Shipped\order1.txt. An existing file with the same name
        /// is deleted first because File.Move does not overwrite. Errors are only logged.
        /// </summary>
        private void FinalizeDatascopeShipment(bool isShipped)
        {
            try
            {
                if (isShipped)
                {
                    string targetPath = Path.Combine(Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation, "Shipped");
                    if (!Directory.Exists(targetPath)) Directory.CreateDirectory(targetPath);
                    string destPath = Path.Combine(targetPath, Path.GetFileName(shipRequest.CustomField));
                    if (File.Exists(destPath)) File.Delete(destPath);
                    File.Move(shipRequest.CustomField, destPath);
                }
                else
                {
                    string targetPath = Path.Combine(Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation, "Errors");
                    if (!Directory.Exists(targetPath)) Directory.CreateDirectory(targetPath);
                    string destPath = Path.Combine(targetPath, Path.GetFileName(shipRequest.CustomField));
                    if (File.Exists(destPath)) File.Delete(destPath);
                    File.Move(shipRequest.CustomField, destPath);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("FinalizeDatascopeShipment Error: " + ex.ToString(), "", "FinalizeDatascopeShipment");
            }
        }

        /// <summary>
        /// Returns the most recent shipper's result, or null when no shipment has created a manager
        /// or shipper yet.
        /// </summary>
        public ShipResult GetShipResult()
        {
            if (shippingManager == null || shippingManager.shipper == null) return null;

            return shippingManager.shipper.ShipResult;
        }
        /// <summary>
        /// Automated shipments get no dialog; both manual and automated shipments are marked
        /// Failed.
        /// </summary>
        private void ShowShipmentError(string exceptionMessage)
        {
            if (!shipRequest.IsAutomatedShipping)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show(exceptionMessage, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }

            shipRequest.Status = ShipmentStatus.Failed.ToString();
        }
        /// <summary>
        /// Saves the request and resets the screen. For BrironixE9 PackStation, Syspro
        /// PackingProgram and EvlaViaPack in UI or disconnected UI mode, it then locks input and
        /// Reset again after ResetControls re-enabled them.
        /// </summary>
        private void FinalizeShipment()
        {
            shipRequestRepository.UpdateShipRequest(shipRequest);
            ResetControls();
            bool isBrironixIntegrationMode = Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9)
                && Config.License.IntegrationMode == (BrironixIntegrationMode.PackStation.ToString());

            bool isERPIntegrationWithPacklink = Config.License.ERPName == ERPName.SYSPRO.ToString()
                && Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.PackingProgram.ToString();

            bool isEvlaViaPackConfigured = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.EvlaViaPack.ToString();
            bool isERPIntegrationWithPacklinkConnection = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.UIShipping.ToString();
            bool isERPIntegrationWithPacklinkDisconnected = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString();

            if (isBrironixIntegrationMode || isERPIntegrationWithPacklink || (isEvlaViaPackConfigured && (isERPIntegrationWithPacklinkConnection || isERPIntegrationWithPacklinkDisconnected)))
            {
                EnabledDisabledControls(false);
                this.Dispatcher.Invoke(new Action(() =>
                {
                    btnReset.IsEnabled = false;
                }));
            }

        }
        /// <summary>
        /// Swaps Ship for the label-printed button, whose click reads the carrier's results and
        /// finalises the shipment.
        /// </summary>
        private void ShowPurolatorButton()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                btnShip.Visibility = Visibility.Hidden;
                btnLabelPrinted.Visibility = Visibility.Visible;
            }));
        }
        /// <summary>
        /// Replaces the reset button with the USPS reset button, whose click completes or cancels
        /// the pending shipment; for cross-border consolidation its tooltip reads "Cancel". The
        /// work is marshalled through the dispatcher, so callers on other threads can use it.
        /// </summary>
        public void ShowUspsButton()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                btnReset.Visibility = Visibility.Hidden;
                btnUspsReset.Visibility = Visibility.Visible;
                btnUspsReset.IsEnabled = true;

                if (shipRequest.IsFedExCrossBorderConsolidation)
                {
                    imgUspsReset.ToolTip = "Cancel";
                }
            }));
        }
        /// <summary>
        /// Returns true when the input is invalid, showing a message in every case but one: a
        /// BrironixE9 order with neither a dash nor a release number fails silently. On success it
        /// stores the box count on shipRequest as NumberOfParcels, so it is not a pure check.
        /// </summary>
        protected bool IsInvalidInput()
        {
            if (comboErpDBValue.Visibility != Visibility.Hidden && comboErpDBValue.SelectedValue == null)
            {
                EvlaViaMessageBox.Show("Please select " + Config.License.ERPName + " Database Value", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }

            if (txtOrderNumber.Text.Trim() == string.Empty)
            {
                // The wording of the empty-order prompt follows the Syspro mode even for other
                // ERPs.
                if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
                {
                    EvlaViaMessageBox.Show("Please enter a dispatch number", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    EvlaViaMessageBox.Show("Please enter a sales order number", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                return true;
            }
            if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9))
            {
                if ((!txtOrderNumber.Text.Trim().Contains("-") && string.IsNullOrEmpty(txtOrderRelease.Text.Trim())))
                {
                    return true;
                }
            }

            int userNumber;
            // Boxes must parse as an integer of at least 1, so "abc", "0" and "-2" are all
            // rejected.
            if (!Int32.TryParse(txtBoxes.Text, out userNumber))
            {
                EvlaViaMessageBox.Show("Please enter a valid boxes number", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }
            if (userNumber < 1)
            {
                EvlaViaMessageBox.Show("The minimum number of boxes is 1", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }
            shipRequest.NumberOfParcels = userNumber;
            return false;
        }
        private void imgMinimize_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }
        /// <summary>
        /// Close button. With automated shipping or Syspro PackingProgram, the window hides to the
        /// tray and the process keeps running. Otherwise nothing happens during a transaction, and
        /// any UIClosing formulas run through the exit progress window. The user may then take a
        /// configuration backup, which keeps the app open; if not, the window closes and the
        /// process ends.
        /// </summary>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            bool isPacklink = Config.License.ERPName == ERPName.SYSPRO.ToString()
                && Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.PackingProgram.ToString();

            if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled || isPacklink)
            {
                if (contextMenuStrip == null)
                {
                    // The icon stream comes from the application's embedded resource. The tray
                    // menu and the double-click handler are attached once here and reused on later
                    // hides.
                    System.IO.Stream iconStream = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/EvlaVia.ico"))?.Stream;
                    notifyIcon.Icon = new System.Drawing.Icon(iconStream);
                    contextMenuStrip = new ContextMenuStrip();
                    contextMenuStrip.Items.Add("Open", null, new EventHandler(OpenMenuItem_Click));
                    contextMenuStrip.Items.Add("Exit", null, new EventHandler(Exit_Click));
                    notifyIcon.ContextMenuStrip = contextMenuStrip;
                    notifyIcon.DoubleClick += new EventHandler((object sender1, EventArgs args) =>
                    {
                        this.Show();
                        this.WindowState = WindowState.Normal;
                    });
                }
                notifyIcon.Visible = true;
                this.WindowState = WindowState.Minimized;
                this.Hide();
            }
            else
            {
                notifyIcon.Visible = false;
                if (IsTransactionInProgress)
                {
                    return;
                }

                List<Formula> lstFormulas = Config.FormulaList
                    .Where(p => p.FormulaCategoryType == ActionFormulaType.UIClosing.ToString()
                        && (p.IsEnabled == null || p.IsEnabled == true)
                        && p.FormulaType == FormulaType.Action.ToString())
                    .ToList();

                if (lstFormulas.Count > 0)
                {
                    ProgressWindow progressWindow = new ProgressWindow();
                    progressWindow.Type = ProgressBarType.ProgramExit;
                    progressWindow.ShowDialog();
                }
                // Choosing Yes opens the backup window and minimises instead of exiting, so the
                // app stays running.
                if (EvlaViaMessageBox.Show("Do you want to take backup of configuration settings?", "Backup", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    BackupConfig backup = new BackupConfig();
                    backup.Show();
                    this.WindowState = WindowState.Minimized;
                    return;
                }
                // Kill ends the process even if other foreground threads or windows are still
                // alive after Shutdown.
                this.Close();
                System.Windows.Application.Current.Shutdown();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
        /// <summary>
        /// Tray menu Open shows and restores the hidden window, as the double-click handler does.
        /// </summary>
        private void OpenMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Show();
            this.WindowState = WindowState.Normal;
        }
        /// <summary>
        /// Tray menu Exit hides the tray icon, then runs the same close, shutdown and kill sequence
        /// as the close button without its transaction and backup checks.
        /// </summary>
        private void Exit_Click(object sender, System.EventArgs e)
        {
            notifyIcon.Visible = false;
            this.Close();
            System.Windows.Application.Current.Shutdown();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        /// <summary>
        /// Multiple orders first loads the typed order as the parent. On failure the box is
        /// unchecked, the order field cleared and refocused. The dialog then edits the same
        /// shipRequest; confirming ships all the orders and cancelling resets the screen.
        /// </summary>
        private void chkMultipleOrders_Checked(object sender, RoutedEventArgs e)
        {
            if (chkMultipleOrders.IsChecked == null) return;
            if (chkMultipleOrders.IsChecked.Value == false) return;
            if (!AddParentOrder())
            {
                chkMultipleOrders.IsChecked = false;
                txtOrderNumber.Text = "";
                txtOrderNumber.Focus();
                return;
            }

            MultipleOrdersWindow MultipleOrdersWindow = new MultipleOrdersWindow(shipRequest);
            MultipleOrdersWindow.Owner = this;
            bool isConfirmed = (bool)MultipleOrdersWindow.ShowDialog();

            if (isConfirmed)
            {
                this.EnabledDisabledControls(false);
                Ship();
            }
            else ResetControls();
        }
        /// <summary>
        /// Enables or disables the main input group and sets Reset to the opposite, so locking
        /// input for a shipment enables Reset. The Syteline pick-pack rules and the Datascope lock
        /// on multiple orders are then reapplied, so those controls stay off even when isEnabled is
        /// true.
        /// </summary>
        public void EnabledDisabledControls(bool isEnabled)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                txtOrderNumber.IsEnabled = txtOrderRelease.IsEnabled =
                txtBoxes.IsEnabled =
                    chkMultipleOrders.IsEnabled = chkBatchShipment.IsEnabled = chkCarrierOverride.IsEnabled =
                    btnShip.IsEnabled = btnLabelPrinted.IsEnabled = comboErpDBValue.IsEnabled =
                    rdbtnDeliveryNote.IsEnabled = rdbtnDispatchNote.IsEnabled =
                    imgBulkShipping.IsEnabled = btnFailedAutoShipments.IsEnabled =
                    isEnabled;

                btnReset.IsEnabled = !isEnabled;

                DisableControlsForPickPackShip();
            }));

            // Datascope mode keeps multiple orders disabled after every enable.
            if (Config.ERP.Syspro.Mode == SysproConfigMode.Datascope)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    chkMultipleOrders.IsEnabled = false;
                }));
            }
        }
        /// <summary>
        /// Label-printed state for Purolator and SpeeDee. With true, input is locked and only the
        /// label-printed and reset buttons are enabled.
        /// </summary>
        private void EnabledDisabledControlsForPurolator(bool isEnabled)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                txtOrderNumber.IsEnabled = txtBoxes.IsEnabled =
                            chkMultipleOrders.IsEnabled = chkBatchShipment.IsEnabled = chkCarrierOverride.IsEnabled =
                            btnShip.IsEnabled = imgBulkShipping.IsEnabled = !isEnabled;

                btnLabelPrinted.IsEnabled = btnReset.IsEnabled = isEnabled;
            }));
        }
        /// <summary>
        /// With true both reset buttons are disabled, and false enables them.
        /// </summary>
        public void EnabledDisabledControlsForUsps(bool isEnabled)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                btnReset.IsEnabled = btnUspsReset.IsEnabled = !isEnabled;
            }));
        }
        /// <summary>
        /// Opens the setup summary behind the alert icon, which is shown when the Process check
        /// found errors or warnings.
        /// </summary>
        private void imgAlert_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SummaryWindow summary = new SummaryWindow();
            summary.Owner = this;
            summary.ShowDialog();
        }
        /// <summary>
        /// Starts ResetAll without awaiting it, so the click handler returns at the first await
        /// inside.
        /// </summary>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            ResetAll();
        }
        /// <summary>
        /// Aborts the current transaction. It resets the carrier application through its screen
        /// simulator for the request's carrier and saves the request if a transaction is running.
        /// The finally block always resets the screen, reapplies the integration locks and signals
        /// cancelShipment for any shipment thread watching it. Errors are logged and shown.
        /// </summary>
        private async T ResetAll()
        {
            string message = "Transaction has been reset.";
            try
            {
                // Set before the carrier reset so the saved request records the reset.
                shipRequest.ErrorMessage = "Shipment is being reset.";
                LogHelper.LogMessage("ResetAll is called.", "", "ResetAll");
                if (shipRequest.Carrier == Carriers.UPS.ToString())
                {
                    LogHelper.LogMessage("Reset UPS Worldship started.", "", "ResetAll");
                    UpsScreenTwiddler upsScreenTwiddler = new UpsScreenTwiddler();
                    upsScreenTwiddler.ResetCarrierApplication(Config.SystemSetup.AdminOptions.CarrierOptions.CloseImportBoxAfterReset);
                    LogHelper.LogMessage("Reset UPS Worldship ended.", "", "ResetAll");
                }
                else if (shipRequest.Carrier == Carriers.Purolator_U.ToString())
                {
                    // The Purolator, DHL and SpeeDee simulators take a flag that is true when the
                    // screen automation API setting is "FLAUI"; the FedEx simulator takes the
                    // setting string itself.
                    PurolatorScreenSimulator purolatorScreenSimulator = new PurolatorScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI");
                    purolatorScreenSimulator.ResetCarrierApplication();
                }
                else if (shipRequest.Carrier == Carriers.FedEx.ToString())
                {
                    LogHelper.LogMessage("Reset FedEx Ship Manager started.", "", "ResetAll");
                    FedexScreenSimulator fedexScreenSimulator = new FedexScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI);
                    fedexScreenSimulator.ResetCarrierApplication();
                    LogHelper.LogMessage("Reset FedEx Ship Manager ended.", "", "ResetAll");
                }
                else if (shipRequest.Carrier == Carriers.USPS.ToString() || shipRequest.Carrier == Carriers.Endicia.ToString())
                {
                    // USPS and Endicia share ResetUsps, which picks the desktop app from the USPS
                    // settings.
                    ResetUsps();
                }
                else if (shipRequest.Carrier == Carriers.DHL.ToString())
                {
                    DhlScreenSimulator dhlScreenSimulator = new DhlScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI");
                    dhlScreenSimulator.ResetCarrierApplication();
                }
                else if (shipRequest.Carrier == Carriers.SpeeDee.ToString())
                {
                    SpeeDeeSimulator speeDeeSimulator = new SpeeDeeSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI");
                    speeDeeSimulator.SpeeDeeWindowTitle = Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeWindowTitle;
                    speeDeeSimulator.ResetCarrierApplication();
                }

                // Only a running transaction is saved; a reset on an idle screen just clears it.
                if (IsTransactionInProgress)
                {
                    LogHelper.LogMessage("UpdateShipRequest is called.", "", "ResetAll");
                    shipRequestRepository.UpdateShipRequest(shipRequest);
                    LogHelper.LogMessage("UpdateShipRequest is ended.", "", "ResetAll");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.StackTrace, "", "ResetAll");
                this.Dispatcher.Invoke(new Action(() =>
                {
                    message = ex.Message;
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            finally
            {
                LogHelper.LogMessage("ResetControls is called.", "", "ResetAll");
                // ResetControls runs before the cancel signal and clears IsTransactionInProgress.
                // PerformShipment checks that flag before finalising, so the shipment thread does
                // not save or reset a second time.
                ResetControls();
                LogHelper.LogMessage("ResetControls is ended.", "", "ResetAll");

                bool isBrironixIntegrationMode = Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9)
                                    && Config.License.IntegrationMode == (BrironixIntegrationMode.PackStation.ToString());

                bool isPacklink = Config.License.ERPName == ERPName.SYSPRO.ToString()
                    && Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.PackingProgram.ToString();
                bool isDatascopePacklink = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsDatascopeAllowUIShipping;

                bool isEvlaViaPackConfigured = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.EvlaViaPack.ToString();
                bool isERPIntegrationWithPacklinkConnection = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.UIShipping.ToString();
                bool isERPIntegrationWithPacklinkDisconnected = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString();

                // BrironixE9 PackStation reports the reset to the hub proxy as an error file and
                // keeps the screen locked.
                if (isBrironixIntegrationMode)
                {
                    string fileName = "EvlaViaBrironixError" + DateTime.Now.Ticks.ToString() + ".txt";
                    LogHelper.LogMessage("[EvlaVia Error] Shipment has been reset.", fileName, "ResetAll");
                    await Config.HubProxy.Invoke("SendOutputFile", new object[3] { "[EvlaVia Error] Shipment has been reset.", true, Config.ERP.Brironix.StationId });

                    LogHelper.LogMessage("Brironix EnabledDisabledControls is called.", "", "ResetAll");
                    EnabledDisabledControls(false);
                    LogHelper.LogMessage("Brironix EnabledDisabledControls is ended.", "", "ResetAll");
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        btnReset.IsEnabled = false;
                    }));
                }
                // Syspro PackingProgram with Datascope UI shipping allowed, and EvlaViaPack in
                // either UI mode, keep the screen locked after a reset.
                if ((isPacklink && isDatascopePacklink) || (isEvlaViaPackConfigured && isERPIntegrationWithPacklinkConnection) || (isEvlaViaPackConfigured && isERPIntegrationWithPacklinkDisconnected))
                {
                    EnabledDisabledControls(false);
                    btnReset.IsEnabled = false;
                }
                // Set last, so a shipment thread watching the event sees it only after the screen
                // and request are reset.
                if (cancelShipment != null)
                {
                    LogHelper.LogMessage("cancelShipment is being set.", "", "ResetAll");
                    cancelShipment.Set();
                    LogHelper.LogMessage("cancelShipment is set.", "", "ResetAll");
                }
            }
        }
        /// <summary>
        /// Returns the window to its idle state. It clears both transaction flags, replaces
        /// shipRequest with a new instance and clears the Prinetra and P21Cloud EVMETEC flags. On
        /// the UI thread it re-enables input, clears the checkboxes and fields, restores the Ship
        /// and Reset buttons, brings the window forward and lets the subclass reactivate its ERP
        /// screen.
        /// </summary>
        public void ResetControls()
        {
            IsTransactionInProgress = false;
            Config.IsTransactionInProgress = false;
            shipRequest = new ShipRequest();
            Config.ERP.Prinetra.IsInitiatedFromEVMETEC = false;
            Config.ERP.P21Cloud.IsInitiatedFromEVMETEC = false;

            this.Dispatcher.Invoke(new Action(() =>
            {
                EnabledDisabledControls(true);
                chkMultipleOrders.IsChecked = false;
                chkCarrierOverride.IsChecked = false;
                // The batch handler also runs on Unchecked. Detaching it while the box is cleared
                // keeps its confirm prompt from appearing during a reset.
                chkBatchShipment.Unchecked -= new RoutedEventHandler(chkBatchShipment_Checked);
                chkBatchShipment.IsChecked = false;
                chkBatchShipment.Unchecked += new RoutedEventHandler(chkBatchShipment_Checked);
                // This is already the new request, so the assignment just makes its batch list
                // start empty.
                shipRequest.BatchItems = null;
                // The box count returns to 1, the smallest value IsInvalidInput accepts.
                txtBoxes.Text = "1";
                txtOrderNumber.Text = "";
                txtOrderRelease.Text = "";

                btnShip.Visibility = Visibility.Visible;
                btnLabelPrinted.Visibility = Visibility.Hidden;
                btnUspsReset.Visibility = Visibility.Hidden;
                btnReset.Visibility = Visibility.Visible;

                GainFocus();

                txtOrderNumber.Focus();
                ActivateERPScreen();
            }));
        }
        /// <summary>
        /// Picks the Endicia simulator when the USPS carrier app setting names Endicia and the
        /// Stamps simulator otherwise, then resets that desktop application.
        /// </summary>
        public void ResetUsps()
        {
            UspsScreenSimulator uspsScreenSimulator;
            if (Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.Endicia.ToString())
            {
                uspsScreenSimulator = new EndiciaScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI, Config.Carrier.USPS.SpecialService.General.EndiciaWindowTitle);
            }
            else
            {
                uspsScreenSimulator = new StampsScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI", Config.Carrier.USPS.SpecialService.General.StampsWindowTitle);
            }
            uspsScreenSimulator.ResetCarrierApplication();
        }
        /// <summary>
        /// Completes a Purolator_U or SpeeDee shipment after the user confirms the label printed.
        /// The carrier reader reports its results into shipRequest, and a failure marks the request
        /// Failed. The shipment is finalised either way.
        /// </summary>
        private void btnLabelPrinted_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (shipRequest.Carrier == Carriers.Purolator_U.ToString())
                {
                    var purolatorXmlDB = new PurolatorUReader();
                    purolatorXmlDB.ReportResults(shipRequest);
                }
                else if (shipRequest.Carrier == Carriers.SpeeDee.ToString())
                {
                    SpeeDeeReader speeDeeReader = new SpeeDeeReader();
                    speeDeeReader.ReportResults(shipRequest);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Transaction failed with following message : " + ex.Message + Environment.NewLine + ex.StackTrace);
                EvlaViaMessageBox.Show("Transaction failed with following message : " + ex.Message);
                shipRequest.Status = ShipmentStatus.Failed.ToString();
            }
            finally
            {
                FinalizeShipment();
            }
        }
        /// <summary>
        /// Opens the support screen under the same guards as F12 but with no password: no
        /// transaction, automated shipping stopped if enabled, and no dispatcher formula running.
        /// Background work is stopped first. The failed-ship timer is only stopped, so a later
        /// CheckBasicSettings restarts it.
        /// </summary>
        private void imgAdmin_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (IsTransactionInProgress)
            {
                return;
            }
            if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled)
            {
                if (!Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsStopped) return;
            }
            if (IsUIDispatcherFormulaRunning)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("You can't go to Confuguration screen as UI Dispatcher formula thread is running.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
                return;
            }
            StopERPFunctions();
            if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled)
            {
                autoShippingManager.StopTimer();
            }
            IndependentThreadManager.Stop();
            if (HasFailedAutoShipCheckRun && failedAutoShipTimer != null)
            {
                failedAutoShipTimer.Stop();
            }

            MainWindow mainWindow = new MainWindow("Support");
            mainWindow.Owner = this;
            mainWindow.ShowDialog();
        }
        /// <summary>
        /// Selecting all the text lets a scanned or typed count replace the default "1".
        /// </summary>
        private void txtBoxes_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            this.txtBoxes.SelectAll();
        }
        /// <summary>
        /// Handles both Checked and Unchecked. Checking opens the batch dialog. Unchecking with
        /// batches present asks whether to discard them; No puts the check back with the Checked
        /// handler detached, so the dialog does not reopen.
        /// </summary>
        private void chkBatchShipment_Checked(object sender, RoutedEventArgs e)
        {
            if (chkBatchShipment.IsChecked == true)
            {
                GetBatchInfo();
            }
            else
            {
                if (shipRequest.BatchItems != null && shipRequest.BatchItems.Count > 0)
                {

                    if (EvlaViaMessageBox.Show("Are you sure you want to uncheck Batch shipment. This will wipe/clear out all batches?", "EvlaVia Warning", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        shipRequest.BatchItems = null;
                    }
                    else
                    {
                        chkBatchShipment.Checked -= new RoutedEventHandler(chkBatchShipment_Checked);
                        chkBatchShipment.IsChecked = true;
                        chkBatchShipment.Checked += new RoutedEventHandler(chkBatchShipment_Checked);
                    }
                }
            }
        }
        /// <summary>
        /// Opens the batch dialog with the current box count. An unparseable count or a cancelled
        /// dialog unchecks the box again, which re-enters chkBatchShipment_Checked through
        /// Unchecked.
        /// </summary>
        private void GetBatchInfo()
        {
            var lstBatchItems = new List<BatchItem>();
            int userNumber;
            if (!Int32.TryParse(txtBoxes.Text, out userNumber))
            {
                EvlaViaMessageBox.Show("Please enter a valid boxes number", "", MessageBoxButton.OK, MessageBoxImage.Error);
                chkBatchShipment.IsChecked = false;
                return;
            }
            BatchShipmentWindow batchShipment = new BatchShipmentWindow(shipRequest, userNumber, false);
            batchShipment.Owner = this;
            bool isConfirmed = (bool)batchShipment.ShowDialog();
            if (!isConfirmed)
            {
                chkBatchShipment.IsChecked = false;
            }
        }

        /// <summary>
        /// Cancels closing while a transaction runs; otherwise the customer PC record is updated
        /// through the license manager before the window closes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsTransactionInProgress)
            {
                e.Cancel = true;
                return;
            }
            LicenseManager licenseManager = new LicenseManager();
            licenseManager.UpdateCustomerPCOffline(Config.License.CustomerPC);
        }
        /// <summary>
        /// USPS reset button. For FedEx cross-border consolidation it closes the summary window,
        /// signals cancellation and resets FedEx Ship Manager, leaving the status Failed. Otherwise
        /// the USPS shipper completes the shipment, the USPS app is reset, and the status follows
        /// the result. The shipment is finalised either way.
        /// </summary>
        private void btnUspsReset_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isShipped = false;
                if (shipRequest.IsFedExCrossBorderConsolidation)
                {
                    // The summary window belongs to the dispatcher that PerformShipment saved, so
                    // it is closed through that dispatcher.
                    dispatcherShipStation.Invoke(new Action(() =>
                    {
                        if (shippingManager.fedExCrossBorderSummaryWindow != null) shippingManager.fedExCrossBorderSummaryWindow.Close();
                    }));

                    cancelShipment.Set();
                    FedexScreenSimulator fedexScreenSimulator = new FedexScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI);
                    fedexScreenSimulator.ResetCarrierApplication();
                }
                else
                {
                    // Requires the current shipper to be a UspsShipper; ShipComplete receives the
                    // current cancel event.
                    isShipped = (shippingManager.shipper as UspsShipper).ShipComplete(cancelShipment);
                    ResetUsps();
                }

                shipRequest.Status = isShipped ?
                    ShipmentStatus.Completed.ToString() : ShipmentStatus.Failed.ToString();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.StackTrace, "", "btnUspsReset_Click");
                shipRequest.Status = ShipmentStatus.Failed.ToString();
                // ResetControls replaces shipRequest, so the failed request is kept and put back
                // for FinalizeShipment to save with its Failed status.
                ShipRequest failedShipRequest = shipRequest;
                ResetControls();
                shipRequest = failedShipRequest;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            finally
            {
                FinalizeShipment();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Normal;
            txtOrderNumber.Focus();
        }

        /// <summary>
        /// Brings the window back from a hidden or minimised state to Normal and activates it;
        /// ResetControls calls it after each reset.
        /// </summary>
        public void GainFocus()
        {
            this.WindowState = WindowState.Minimized;
            this.Show();
            this.WindowState = WindowState.Normal;
            this.Activate();
        }

        /// <summary>
        /// Syspro note radios. Both labels are reset to one brush, then the unselected mode's label
        /// gets the other brush. The Syspro mode follows the selection, and the subclass screen is
        /// rebuilt.
        /// </summary>
        private void rdbtNote_Checked(object sender, RoutedEventArgs e)
        {
            lblDelivery.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            lblDispatch.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            if (rdbtnDeliveryNote.IsChecked.Value)
            {
                lblDispatch.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 194, 233));
                Config.ERP.Syspro.Mode = SysproConfigMode.Delivery;
            }
            else
            {
                lblDelivery.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 194, 233));
                Config.ERP.Syspro.Mode = SysproConfigMode.Dispatch;
            }
            InitializeWorkstationScreen();
        }
        /// <summary>
        /// Bulk shipping validates the box count as IsInvalidInput does and stores it. When the
        /// bulk window is confirmed, the request ships with IsBulkShipment set, and PerformShipment
        /// then shows the bulk window's final step. Cancelling resets the screen.
        /// </summary>
        private void imgBulkShipping_MouseUp(object sender, MouseButtonEventArgs e)
        {
            int userNumber;
            if (!Int32.TryParse(txtBoxes.Text, out userNumber))
            {
                EvlaViaMessageBox.Show("Please enter a valid boxes number", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (userNumber < 1)
            {
                EvlaViaMessageBox.Show("The minimum number of boxes is 1", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            shipRequest.NumberOfParcels = userNumber;

            BulkShippingWindow bulkShippingWindow = new BulkShippingWindow(shipRequest);
            bulkShippingWindow.Owner = this;
            bool isConfirmed = (bool)bulkShippingWindow.ShowDialog();
            if (isConfirmed)
            {
                EnabledDisabledControls(false);
                shipRequest.IsBulkShipment = true;
                Ship();
            }
            else ResetControls();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Cross-border consolidation runs the same box validation, then takes the ShipRequest the
        /// window returns in place of the field. The box count is set again on that request, and
        /// the consolidation flag sends the later reset through btnUspsReset_Click's FedEx branch.
        /// </summary>
        private void imgCrossBorder_MouseUp(object sender, MouseButtonEventArgs e)
        {

            int userNumber;
            if (!Int32.TryParse(txtBoxes.Text, out userNumber))
            {
                EvlaViaMessageBox.Show("Please enter a valid boxes number", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (userNumber < 1)
            {
                EvlaViaMessageBox.Show("The minimum number of boxes is 1", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            shipRequest.NumberOfParcels = userNumber;

            CrossBorderWindow crossBorderWindow = new CrossBorderWindow(shipRequest);
            crossBorderWindow.Owner = this;
            bool isConfirmed = (bool)crossBorderWindow.ShowDialog();
            if (isConfirmed)
            {
                EnabledDisabledControls(false);
                shipRequest = crossBorderWindow.ShipRequest;
                shipRequest.NumberOfParcels = userNumber;
                shipRequest.IsFedExCrossBorderConsolidation = true;
                Ship();
            }
            else ResetControls();
        }

        /// <summary>
        /// Syteline order-type radios recolour the labels and store the chosen type as both Mode
        /// and ShipmentOrderMode, so imgSwitchMode_MouseUp can return to it. The subclass screen is
        /// then rebuilt.
        /// </summary>
        private void rdbtnStyline_Checked(object sender, RoutedEventArgs e)
        {
            lblSRO.Foreground = lblTRO.Foreground = lblCO.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            if (rdbtnSRO.IsChecked.Value)
            {
                lblTRO.Foreground = lblCO.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 194, 233));
                Config.ERP.Syteline.Mode = SytelineConfigMode.SRO;
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode = SytelineConfigMode.SRO;
            }
            else if (rdbtnTRO.IsChecked.Value)
            {
                lblSRO.Foreground = lblCO.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 194, 233));
                Config.ERP.Syteline.Mode = SytelineConfigMode.TRO;
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode = SytelineConfigMode.TRO;
            }
            else if (rdbtnCO.IsChecked.Value)
            {
                lblSRO.Foreground = lblTRO.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 194, 233));
                Config.ERP.Syteline.Mode = SytelineConfigMode.CO;
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode = SytelineConfigMode.CO;
            }
            InitializeWorkstationScreen();
        }

        /// <summary>
        /// Syteline pick/pack radios set the pick-pack step, which DisableControlsForPickPackShip
        /// reads, then rebuild the subclass screen.
        /// </summary>
        private void rdbtnPickPack_Checked(object sender, RoutedEventArgs e)
        {
            lblPick.Foreground = lblPack.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            if (rdbtnPick.IsChecked.Value)
            {
                lblPack.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 194, 233));
                Config.ERP.Syteline.PickPackShip = SytelinePickPackShip.Pick;
            }
            else if (rdbtnPack.IsChecked.Value)
            {
                lblPick.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 194, 233));
                Config.ERP.Syteline.PickPackShip = SytelinePickPackShip.Pack;
            }
            InitializeWorkstationScreen();
        }

        /// <summary>
        /// Prinetra radios set PickTicket or Transfer mode and recolour the unselected label.
        /// </summary>
        private void rdbtnEVMETEC_Checked(object sender, RoutedEventArgs e)
        {
            lblP21PickTicket.Foreground = lblP21Tro.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            if (rdbtnP21PickTicket.IsChecked.Value)
            {
                lblP21Tro.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 194, 233));
                Config.ERP.Prinetra.Mode = PrinetraConfigMode.PickTicket;
            }
            else
            {
                lblP21PickTicket.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 194, 233));
                Config.ERP.Prinetra.Mode = PrinetraConfigMode.Transfer;
            }
            InitializeWorkstationScreen();
        }

        /// <summary>
        /// Toggles Syteline between Parent mode and the stored order type by swapping the two
        /// settings. Example: Mode CO becomes Mode Parent with ShipmentOrderMode CO, and a second
        /// click restores Mode CO and stores Parent. The full setup pass then reruns, which also
        /// starts the formula and independent threads again.
        /// </summary>
        private void imgSwitchMode_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (Config.ERP.Syteline.Mode == SytelineConfigMode.Parent)
            {
                Config.ERP.Syteline.Mode = Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode;
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode = SytelineConfigMode.Parent;
            }
            else
            {
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode = Config.ERP.Syteline.Mode;
                Config.ERP.Syteline.Mode = SytelineConfigMode.Parent;
            }

            CheckBasicSettings();
        }

        /// <summary>
        /// With the Enter-to-Tab option on, Enter moves focus to the box count instead of going on
        /// to the form. For BrironixE9, any key in the order field sets the release number back to
        /// "1".
        /// </summary>
        private void txtOrderNumber_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (Config.SystemSetup.AdminOptions.OperatorOptions.ConvertEnterToTabonShipStation)
                if (e.Key == Key.Enter)
                {
                    e.Handled = true;
                    txtBoxes.Focus();
                }

            if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9))
            {
                txtOrderRelease.Text = "1";
            }
        }
        /// <summary>
        /// Subclass hook run at the start of Ship; returning false resets the screen, and the base
        /// accepts every request.
        /// </summary>
        protected virtual bool ValidateOrderDetails()
        {
            return true;
        }
        /// <summary>
        /// Subclass hook for stopping ERP-side activity before a configuration or support screen
        /// opens.
        /// </summary>
        protected virtual void StopERPFunctions() { }

        /// <summary>
        /// The button text decides the action. Restart starts the auto shipping manager with the
        /// current cancel event and marks it running. Stop disables the button; if no run is
        /// processing the stop completes at once, otherwise LoadAutoShipmentSummary(false)
        /// completes it when the run ends. Both stop cases signal cancelShipment.
        /// </summary>
        private void btnStopAutoShipment_Click(object sender, RoutedEventArgs e)
        {
            if (btnStopAutoShipment.Content.ToString() == "RE-START AUTO SHIPMENT")
            {
                autoShippingManager.StartAutoShipping(this, cancelShipment);
                Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsStopped = false;
                lblStatus.Content = "Running";
                btnStopAutoShipment.Content = "STOP AUTO SHIPMENT";
            }
            else
            {
                btnStopAutoShipment.IsEnabled = false;
                if (IsAutoShipmentProcessing == false)
                {
                    Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsStopped = true;
                    autoShippingManager.StopTimer();
                    lblStatus.Content = "Stopped";
                    btnStopAutoShipment.Content = "RE-START AUTO SHIPMENT";
                    btnStopAutoShipment.IsEnabled = true;
                }
                if (cancelShipment != null)
                {
                    LogHelper.LogMessage("cancelShipment is being set.", "", "btnStopAutoShipment_Click");
                    cancelShipment.Set();
                    LogHelper.LogMessage("cancelShipment is set.", "", "btnStopAutoShipment_Click");
                }
            }
        }
        /// <summary>
        /// Days forward to the given weekday, 0 when start is already on it. From Saturday (6) to
        /// Monday (1): (1 - 6 + 7) % 7 = 2, so two days are added. From Wednesday (3): (1 - 3 + 7)
        /// % 7 = 5.
        /// </summary>
        private DateTime GetNextWeekday(DateTime start, DayOfWeek day)
        {
            var daysToAdd = ((int)day - (int)start.DayOfWeek + 7) % 7;
            return start.AddDays(daysToAdd);
        }

        /// <summary>
        /// With the Enter-to-Tab option on, Enter in the box count moves focus to the multiple
        /// orders checkbox.
        /// </summary>
        private void txtBoxes_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (Config.SystemSetup.AdminOptions.OperatorOptions.ConvertEnterToTabonShipStation)
                if (e.Key == Key.Enter)
                {
                    e.Handled = true;
                    chkMultipleOrders.Focus();
                }
        }

        /// <summary>
        /// Stops the dispatcher formula run. It clears the running flag, signals the Config cancel
        /// event, aborts the thread, and restores the workstation panel and saved enabled state
        /// directly on the UI thread.
        /// </summary>
        private void btnAbortThread_Click(object sender, RoutedEventArgs e)
        {
            if (UIDispatcherBackgroundThread != null)
            {
                IsUIDispatcherFormulaRunning = false;
                Config.CancelUIDispatcherFormula.Set();
                UIDispatcherBackgroundThread.Abort();
                UIDispatcherBackgroundThread = null;
                spWorkstationScreen.Visibility = Visibility.Visible;
                spBackgroundThread.Visibility = Visibility.Collapsed;
                EnabledDisabledControls(isWorkStationScreenEnabled);
                btnReset.IsEnabled = isWorkStationScreenEnabled;
            }
        }
        #endregion

        /// <summary>
        /// Reships a failed automated shipment picked in the failed auto-ships window. The stored
        /// request JSON is mapped back into a new ShipRequest, and its orders are cleared and
        /// rebuilt from the separate orders JSON. The id is reset to 0 and the flags are set for a
        /// manual reship; ReShip then starts it.
        /// </summary>
        private void btnFailedAutoShipments_Click(object sender, RoutedEventArgs e)
        {
            FailedAutoShipWindow failedAutoShipWindow = new FailedAutoShipWindow();
            bool? isConfirmed = failedAutoShipWindow.ShowDialog();
            if (isConfirmed == true)
            {
                var dynamicVariable = JsonSerializationHelper.DeserializeExpandoObject(failedAutoShipWindow.FailedAutoShip.ShipRequestJson) as Dictionary<string, object>; // parse into ExpandoObject
                shipRequest = DictionaryToClassMapper.Map<ShipRequest>(dynamicVariable);
                shipRequest.Orders.Clear();
                shipRequest.Id = 0; shipRequest.IsAutomatedShipping = false; shipRequest.IsReShip = true;

                Type type = typeof(ShipRequest);
                var orderObjectList = JsonSerializationHelper.DeserializeExpandoObject(failedAutoShipWindow.FailedAutoShip.OrdersJson) as object[];
                // The mapper receives the public instance Orders property and its type, unwrapped
                // from Nullable when needed, to fill shipRequest.Orders.
                var OrderProperty = type.GetProperty("Orders", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                var underlyingType = Nullable.GetUnderlyingType(OrderProperty.PropertyType) ?? OrderProperty.PropertyType;
                DictionaryToClassMapper.HandleObjectArray(OrderProperty, shipRequest, orderObjectList, underlyingType);
                shipRequest.IsMultiOrder = shipRequest.Orders.Count > 1;

                this.Dispatcher.Invoke(new Action(() =>
                {
                    // The carrier override comes from the failed auto-ship window's checkbox, not
                    // the main screen.
                    shipRequest.IsCarrierOverride = (bool)failedAutoShipWindow.chkCarrierOverride.IsChecked;
                }));

                ReShip(failedAutoShipWindow.FailedAutoShip);
            }
        }
        /// <summary>
        /// Locks input, shows the order id, raises the transaction flag and creates a fresh cancel
        /// event, then runs PerformReShipment on a background STA thread.
        /// </summary>
        private void ReShip(FailedAutoShip failedAutoShip)
        {
            EnabledDisabledControls(false);
            txtOrderNumber.Text = failedAutoShip.OrderId;
            IsTransactionInProgress = true;
            cancelShipment = new AutoResetEvent(false);
            Thread driverThread = new Thread(delegate ()
            {
                PerformReShipment(failedAutoShip, this.Dispatcher);
            })
            { IsBackground = true };
            driverThread.SetApartmentState(ApartmentState.STA);
            driverThread.Start();
        }
        /// <summary>
        /// Runs on the reship thread. Before shipping, the record is marked InProgress with this
        /// PC's licence location; afterwards it becomes Shipped, or Failed with one more attempt.
        /// On success every other Failed record for the same order becomes RETRIED. The failed
        /// button is refreshed on the UI thread and the shipment finalised.
        /// </summary>
        private void PerformReShipment(FailedAutoShip failedAutoShip, System.Windows.Threading.Dispatcher dispatcher)
        {
            FailedAutoShipRepository failedAutoShipRepository = new FailedAutoShipRepository();
            shippingManager = new ShippingManager();
            bool isShipped = false;
            try
            {
                failedAutoShip.PCName = Config.License.City + ", " + Config.License.State;
                failedAutoShip.Status = AutoShipmentStatus.InProgress.ToString();
                failedAutoShipRepository.Update(failedAutoShip);

                isShipped = shippingManager.Ship(shipRequest, cancelShipment, this, dispatcher);
            }
            catch (DbEntityValidationException dbEx)
            {
                LogHelper.LogEntityValidationException(dbEx);
                shipRequest.ErrorMessage = dbEx.Message;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show(dbEx.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "PerformReShipment");
                shipRequest.ErrorMessage = ex.ToString();
                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            finally
            {
                if (isShipped == true)
                {
                    failedAutoShip.Status = AutoShipmentStatus.Shipped.ToString();
                }
                else
                {
                    // Example: a record at 2 attempts that fails again is saved with 3 attempts
                    // and Failed status.
                    failedAutoShip.Attempts = failedAutoShip.Attempts + 1;
                    failedAutoShip.Status = AutoShipmentStatus.Failed.ToString();
                }
                failedAutoShip.UpdatedDate = DateTime.Now;
                failedAutoShipRepository.Update(failedAutoShip);
                if (isShipped == true)
                {
                    foreach (var item in failedAutoShipRepository.GetShipmentsByOrderNumber(failedAutoShip.OrderId, AutoShipmentStatus.Failed.ToString()))
                    {
                        item.Status = AutoShipmentStatus.RETRIED.ToString();
                        item.UpdatedDate = DateTime.Now;
                        failedAutoShipRepository.Update(item);
                    }
                }

                this.Dispatcher.Invoke(new Action(() =>
                {
                    ShowHideFailedAutoShipButton();
                }));

                FinalizeShipment();
            }
        }
        /// <summary>
        /// Stops and detaches the failed-ship timer, and stops and disposes the auto shipping
        /// manager, before the base closing logic raises the Closing event.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (failedAutoShipTimer != null)
                {
                    // A failing Stop is ignored so that the handler is still detached and the
                    // timer dropped.
                    try { failedAutoShipTimer.Stop(); } catch { }
                    failedAutoShipTimer.Tick -= FailedAutoShipTimer_Tick;
                    failedAutoShipTimer = null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(
                    "OnClosing (timer stop) error: " + ex.ToString(),
                    "",
                    "OnClosing"
                );
            }

            autoShippingManager?.StopAndDispose();

            base.OnClosing(e);
        }
        /// <summary>
        /// Utils.KillEvlaViaProcesses runs after the window has closed, before the base close
        /// handling.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Utils.KillEvlaViaProcesses();
            base.OnClosed(e);
        }

        /// <summary>
        /// The refresh icon reruns the failed-ship check, which updates both the button and the
        /// flag.
        /// </summary>
        private void imgRefresh_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ShowHideFailedAutoShipButton();
        }
    }
}
