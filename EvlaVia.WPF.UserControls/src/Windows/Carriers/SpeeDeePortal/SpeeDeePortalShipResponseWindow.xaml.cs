/*
 * Runs one parcel shipment through a carrier portal API from a WPF window, with every call made
 * synchronously on the UI thread. The user edits a view model built from the ship request, can ask
 * for a quote, then ships: the window creates the order, waits for one tracking number per parcel
 * and for the order to be ready, reads the charges, fetches and matches one label per parcel,
 * saves the labels as files and sends their raw bytes to a printer. A set of flags (busy, locked,
 * locked for good, the create-attempt flags, OpenOrderId, IsCreateUnknown, IsCancelFailed) decides
 * which controls stay editable, whether the window may close, and which action-needed note
 * GetPendingActionNote returns afterwards. If a step fails after an order exists, the window tries
 * to cancel that order. If the create call gets no clear answer, the window records nothing and
 * builds a note that tells the user to check the portal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.SpeeDeePortal;
using EvlaVia.CarrierApi.SpeeDeePortal.Models;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    /// <summary>
    /// SpeeDee Portal parcel shipping window: rate, create the order, fetch one tracking number and one label
    /// per parcel, and print the labels.
    /// </summary>
    public partial class SpeeDeePortalShipResponseWindow : Window
    {
        /// <summary>
        /// Selects the middle clause of GetActionNeededMessage. CancelFailed is used once a cancel
        /// was tried and failed; UnexpectedError covers every other case.
        /// </summary>
        public enum ActionNeededCause
        {
            UnexpectedError = 0,
            CancelFailed = 1,
        }

        private readonly SpeeDeePortalViewModel _viewModel;
        private readonly SpeeDeePortalShipmentDefaults _defaults;
        private readonly SpeeDeePortalApi _api;
        /// <summary>
        /// Read from the carrier options. When true, a successful ship closes the window straight
        /// away instead of leaving the label list on screen.
        /// </summary>
        private readonly bool _isUtilityShutdown;
        /// <summary>
        /// True while a call is in flight. The close button, Window_Closing and each click handler
        /// check it. BeginBusy sets it; EndBusy's queued callback, CloseAfterError and the close
        /// after a successful utility-shutdown ship clear it.
        /// </summary>
        private bool _isBusy;
        private bool _isLocked;   // locked after a successful rate or a full success
        private bool _isLockedForGood; // locked for good - an open order went wrong; only closing the window releases it
        private bool _isCreateAttempted;   // the create call went out
        private bool _isCreateRefused;     // SpeeDee answered the create with a refusal
        /// <summary>
        /// Set only when the create answer is Created and carries a non-empty id. It is never
        /// reset, so once an order id has come back, ShipAndPrintButton_Click locks the window for
        /// good, even if the order is later cancelled.
        /// </summary>
        private bool _isOrderIdReturned;
        /// <summary>
        /// Local time taken just before the create call. It is the fallback send time for the
        /// create-unknown note when the API reports no SentAt, and the only send time the catch in
        /// ShipAndPrintButton_Click has.
        /// </summary>
        private DateTime _createAttemptedAt; // when the create call went out
        private bool _isClosingAfterError; // set by CloseAfterError, so Window_Closing does not block the close while busy

        // The current ship request - its Id labels the open SpeeDee order in EvlaVia's logs.
        private readonly ShipRequest _shipRequest;

        // The heading on the error shown when SpeeDee may have created an order.
        public const string CreateUnknownHeading = "SpeeDee may have created the order";

        // Set once an order is open; cleared when it is cancelled.
        public string OpenOrderId { get; private set; }
        /// <summary>
        /// Set by MarkCreateUnknown and never cleared, so a later Ship click cannot unlock the
        /// window.
        /// </summary>
        public bool IsCreateUnknown { get; private set; }  // SpeeDee may have created an order but gave no clear answer
        public string CreateUnknownNote { get; private set; } // the note for the shipment, in the same sentence as the window's
        /// <summary>
        /// Set only in CancelAfterFailure when the cancel call fails. It switches the action-needed
        /// note to the CancelFailed wording.
        /// </summary>
        public bool IsCancelFailed { get; private set; }  // an open order could not be cancelled - it needs voiding by hand
        public bool IsLocked { get { return _isLocked; } } // the rate or ship completed; the window is read-only now
        /// <summary>
        /// Passes through to the API object, so every message built here names the same portal
        /// address the API was configured with.
        /// </summary>
        public string PortalUrl { get { return _api.PortalUrl; } }
        /// <summary>
        /// Convenience overload that fills in the UnexpectedError cause.
        /// </summary>
        public static string GetActionNeededMessage(string orderId, ShipRequest shipRequest, string portalUrl)
        {
            return GetActionNeededMessage(orderId, shipRequest, portalUrl, ActionNeededCause.UnexpectedError);
        }

        /// <summary>
        /// Example: order id "A1", ship request 42, parent order "00012345", cause UnexpectedError
        /// gives "ACTION NEEDED: SpeeDee order A1 (ship request 42, order 12345) was created, but
        /// EvlaVia failed with an unexpected error before finishing. EvlaVia has NOT recorded…".
        /// </summary>
        public static string GetActionNeededMessage(string orderId, ShipRequest shipRequest, string portalUrl, ActionNeededCause cause)
        {
            // EvlaVia has not cancelled this order; the note names the order the user must find in SpeeDee.
            // A cancel that failed is different: the note says EvlaVia could not cancel it either.
            string causeText = cause == ActionNeededCause.CancelFailed
                ? "but EvlaVia could not finish it and could not cancel it. "
                : "but EvlaVia failed with an unexpected error before finishing. ";
            return "ACTION NEEDED: SpeeDee order " + orderId + " (ship request " + GetShipRequestId(shipRequest) + ", order "
                + GetOrderNumber(shipRequest) + ") was created, " + causeText
                + "EvlaVia has NOT recorded or cancelled this order. Check it in the SpeeDee portal ("
                + portalUrl + "): void it there if it shouldn't ship, or print its label from there if it should.";
        }

        /// <summary>
        /// Uses the same two helpers as the other messages, so a null request or a blank parent
        /// order id shows "unknown" rather than throwing.
        /// </summary>
        public static string GetRecordFailedMessage(string orderId, ShipRequest shipRequest, string portalUrl)
        {
            // For a shipment whose label was made but whose record could not be finished.
            return "ACTION NEEDED: SpeeDee order " + orderId + " (ship request " + GetShipRequestId(shipRequest) + ", order "
                + GetOrderNumber(shipRequest) + ") was created and its label made, but EvlaVia did not finish recording the shipment, so EvlaVia marked it Failed. EvlaVia has NOT cancelled this order. Check it in the SpeeDee portal ("
                + portalUrl + "): void it there if it shouldn't ship. Do not ship this order again in EvlaVia until you have checked, or SpeeDee will get a second order.";
        }

        /// <summary>
        /// Only the clock time (HH:mm:ss, invariant culture) of sentAt appears in the text, not the
        /// date. The user matches the order by that time and by the ship-to parts.
        /// </summary>
        public static string GetCreateUnknownMessage(ShipRequest shipRequest, DateTime sentAt, string company, string address1, string city, string portalUrl)
        {
            // Drops blank parts and trims the rest. Example: company "Depot 4 ", address "", city
            // "Reno" gives "an order to Depot 4, Reno". If all three are blank, the text falls
            // back to "an order".
            var parts = new[] { company, address1, city }.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()).ToList();
            var toText = parts.Count == 0 ? "an order" : "an order to " + string.Join(", ", parts);

            return "ACTION NEEDED: EvlaVia sent ship request " + GetShipRequestId(shipRequest) + " (order "
                + GetOrderNumber(shipRequest) + ") to SpeeDee at " + sentAt.ToString("HH:mm:ss", CultureInfo.InvariantCulture)
                + ", but got no clear answer, so SpeeDee may have created an order. EvlaVia has NOT recorded it. Before shipping this order again, look in the SpeeDee portal ("
                + portalUrl + ") for " + toText + " created at that time, and void it there if you find one.";
        }

        /// <summary>
        /// Strips the zero padding, so "00012345" becomes "12345". A null request, a null parent
        /// order or a blank id gives "unknown".
        /// </summary>
        private static string GetOrderNumber(ShipRequest shipRequest)
        {
            // ParentOrder.OrderId is the order number padded with leading zeros.
            return shipRequest != null && shipRequest.ParentOrder != null && !string.IsNullOrWhiteSpace(shipRequest.ParentOrder.OrderId)
                ? shipRequest.ParentOrder.OrderId.TrimStart('0')
                : "unknown";
        }

        /// <summary>
        /// Formats the numeric Id with the invariant culture, so the text does not depend on the
        /// PC's regional settings.
        /// </summary>
        private static string GetShipRequestId(ShipRequest shipRequest)
        {
            return shipRequest != null ? shipRequest.Id.ToString(CultureInfo.InvariantCulture) : "unknown";
        }

        /// <summary>
        /// An open order takes precedence over an unknown create, because it names a concrete order
        /// id. Returns null when neither case applies, so a caller can tell that nothing needs
        /// doing by hand.
        /// </summary>
        public string GetPendingActionNote()
        {
            if (!string.IsNullOrEmpty(OpenOrderId))
            {
                return GetActionNeededMessage(OpenOrderId, _shipRequest, PortalUrl, IsCancelFailed ? ActionNeededCause.CancelFailed : ActionNeededCause.UnexpectedError);
            }

            return IsCreateUnknown ? CreateUnknownNote : null;
        }

        /// <summary>
        /// Clears _isBusy and sets _isClosingAfterError before calling Close, so Window_Closing
        /// does not cancel the close that follows an error dialog.
        /// </summary>
        public void CloseAfterError()
        {
            try
            {
                _isBusy = false;
                _isClosingAfterError = true;
                Mouse.OverrideCursor = null;
                Close();
            }
            catch (Exception ex)
            {
                // A second error must not replace the one the user just read.
                try
                {
                    LogHelper.LogMessage("SpeeDee Portal: could not close the window after an error: " + ex.Message, "", "CloseAfterError");
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// True only once MapShipResult has produced a master tracking number. The catch in
        /// ShipAndPrintButton_Click uses it to skip the action-needed note when the shipment had
        /// already been mapped before something later threw.
        /// </summary>
        private bool IsShipResultMapped
        {
            get
            {
                return shipResult != null && shipResult.ShipmentInformation != null && !string.IsNullOrWhiteSpace(shipResult.ShipmentInformation.MasterTrackingNumber);
            }
        }

        /// <summary>
        /// Starts as an empty result and is replaced in ShipAndPrint only after every parcel has a
        /// matching label. A reader should check IsShipResultMapped rather than test it for null.
        /// </summary>
        public ShipResult shipResult = new ShipResult();
        /// <summary>
        /// Holds the rows from the last completed ship. CancelAfterFailure turns off reprinting on
        /// each row in it.
        /// </summary>
        private List<SpeeDeePortalLabelRowItem> _labelRows = new List<SpeeDeePortalLabelRowItem>();

        // Controls driven by _isLocked.
        private readonly List<TextBox> _lockedTextBoxes = new List<TextBox>();
        /// <summary>
        /// Both lists are filled once in the constructor. ApplyControlStates walks them every time
        /// the locked or busy state changes.
        /// </summary>
        private readonly List<ComboBox> _lockedComboBoxes = new List<ComboBox>();

        // The grey for a read-only control.
        private static readonly Brush LockedBackground = CreateLockedBackground();

        /// <summary>
        /// A frozen brush cannot be changed afterwards and can be shared, so one static instance
        /// serves every locked control in every window.
        /// </summary>
        private static Brush CreateLockedBackground()
        {
            var brush = new SolidColorBrush(Color.FromRgb(238, 238, 238));
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// Needs InitializeComponent to run first, because the named controls used below are only
        /// created there.
        /// </summary>
        public SpeeDeePortalShipResponseWindow(ShipRequest shipRequest, SpeeDeePortalShipmentDefaults defaults)
        {
            InitializeComponent();

            _shipRequest = shipRequest;
            // A null defaults object is replaced, so ResolveQueue can read ResolvePrinterQueue
            // without a null check on _defaults.
            _defaults = defaults ?? new SpeeDeePortalShipmentDefaults();

            var options = Configuration.Config.SystemSetup.CarrierOptions.SpeeDeePortal;
            _isUtilityShutdown = options.IsUtilityShutdown;
            // Any mode string other than the Live name, including null or blank, gives Demo.
            var mode = options.Mode == Mode.Live.ToString() ? Mode.Live : Mode.Demo;
            _api = new SpeeDeePortalApi(options.UserName, options.Password, mode, "");

            // The service list for the Service dropdown - SpeeDee's own names.
            List<CarrierService> carrierServices;
            try
            {
                // If the service list cannot be loaded, the error is logged and an empty list is
                // used, so the window still opens with an empty Service dropdown.
                carrierServices = new CarrierServicesRepository().GetByCarrier(EvlaVia.Common.Enums.Carriers.SpeeDee.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("SpeeDee Portal: could not load carrier services: " + ex.Message, "", ".ctor");
                carrierServices = new List<CarrierService>();
            }

            // A null printer list becomes empty, so the view model always receives a list.
            var printers = EvlaViaResourceHelper.GetAllResourceNames("Printer") ?? new List<string>();
            var customerId = Convert.ToString(Configuration.Config.License.CustomerPC.AID, CultureInfo.InvariantCulture);

            // Built from the request.
            _viewModel = new SpeeDeePortalViewModel(
                shipRequest,
                carrierServices,
                printers,
                options.PackageUom,
                options.LabelPrinter,
                customerId,
                options.IsStartWithEmptyPackageList);

            // SpeeDee Portal ships pieces only; the request's own parcels are not used.
            shipRequest.Parcels.Clear();

            // Lets the view model show its own box problems in the same modal error window and
            // under the same heading that IsValid uses.
            _viewModel.ShowBoxProblems = (problems) => ShowErrors(
                problems.Select(m => new ErrorModel { Code = "VALIDATION", Description = m }).ToList(),
                "Please correct the following");

            // Reject any non-number while the user is typing or pasting it.
            foreach (var numberBox in new[] { NewWeightBox, NewLengthBox, NewWidthBox, NewHeightBox, NewDeclaredValueBox })
            {
                // PreviewTextInput covers typed characters; the pasting handler and the Space key
                // handler cover the two ways text can get in without passing this check.
                numberBox.PreviewTextInput += NumberBox_PreviewTextInput;
                DataObject.AddPastingHandler(numberBox, NumberBox_Pasting);
                numberBox.PreviewKeyDown += NumberBox_PreviewKeyDown;
            }

            // Bindings resolve against the view model only after this line, so every change to the
            // view model above happens before the first binding update.
            DataContext = _viewModel;
            // Hooking Closing here means Alt+F4 and other system close paths also respect the busy
            // check, not just the custom close button.
            Closing += Window_Closing;

            _lockedTextBoxes.AddRange(new[] { Reference1Box, Reference3Box, DeliveryNotesBox });
            // Only ship-to boxes that start editable are added. Unlocking sets IsReadOnly to false
            // on every listed box, so adding a box that the XAML makes read-only would make it
            // editable.
            _lockedTextBoxes.AddRange(ShipToGrid.Children.OfType<TextBox>().Where(t => !t.IsReadOnly));
            _lockedTextBoxes.AddRange(new[] { NewWeightBox, NewLengthBox, NewWidthBox, NewHeightBox, NewDeclaredValueBox });
            // Combo boxes have no IsReadOnly that blocks picks, so ApplyControlStates locks them
            // through hit testing and focus instead.
            _lockedComboBoxes.AddRange(new[] { SignatureCombo, PrinterName, NewWeightUnitCombo, NewDimensionUnitCombo });
            // The right margin grows with the system's vertical scroll bar width, so the button
            // keeps its place when that system setting changes.
            AddParcelButton.Margin = new Thickness(0, 0, 21 + SystemParameters.VerticalScrollBarWidth, 0);
        }

        // Locks or unlocks the window; once locked for good it stays locked.
        private void SetLocked(bool locked)
        {
            // Example: after a lock for good, SetLocked(false) still gives _isLocked true, so no
            // later success path can make the form editable again.
            _isLocked = locked || _isLockedForGood;
            ApplyControlStates();
        }

        // Reapplies the locked and busy state to every control.
        private void ApplyControlStates()
        {
            var locked = _isLocked;
            // The view model receives both flags so that bindings in the XAML can follow the same
            // state as the controls set in code.
            _viewModel.IsLocked = locked;
            _viewModel.IsBusy = _isBusy;

            if (locked)
            {
                // Focus has to move before combo boxes and the date picker lose Focusable;
                // otherwise keyboard focus could stay in a control that can no longer be used.
                MoveFocusOutOfLockedControls();
            }

            foreach (var textBox in _lockedTextBoxes)
            {
                // Read-only instead of disabled keeps the text selectable and copyable while
                // editing is blocked.
                textBox.IsReadOnly = locked;

                if (locked)
                {
                    textBox.Background = LockedBackground;
                }
                else
                {
                    textBox.ClearValue(Control.BackgroundProperty);
                }
            }

            foreach (var comboBox in _lockedComboBoxes)
            {
                // While locked, close an open dropdown and make the control non-interactive.
                if (locked)
                {
                    // An open dropdown is closed first, so a list that is already showing cannot
                    // still take a pick once the combo box stops taking clicks.
                    comboBox.IsDropDownOpen = false;
                }

                comboBox.IsHitTestVisible = !locked;
                comboBox.Focusable = !locked;
                comboBox.IsTabStop = !locked;
            }

            // The date picker is in neither list, so it gets the same treatment here by hand.
            ShipDatePicker.IsHitTestVisible = !locked;
            ShipDatePicker.Focusable = !locked;

            if (locked)
            {
                ShipDatePicker.IsDropDownOpen = false;
            }

            // The picker's text box can still take typing even when the picker ignores clicks, so
            // it is made read-only and unfocusable as well.
            var shipDateTextBox = GetShipDateTextBox();
            if (shipDateTextBox != null)
            {
                shipDateTextBox.IsReadOnly = locked;
                shipDateTextBox.Focusable = !locked;
                shipDateTextBox.IsTabStop = !locked;
            }

            // Reset, rate and ship need an editable form and no call in flight.
            var enabled = !locked && !_isBusy;
            ResetButton.IsEnabled = enabled;
            GetRateButton.IsEnabled = enabled;
            ShipAndPrintButton.IsEnabled = enabled;

            // Busy disables the re-print buttons.
            LabelListControl.IsEnabled = !_isBusy;
        }

        /// <summary>
        /// ApplyTemplate builds the template if it has not been built yet, so PART_TextBox can be
        /// found even before the picker has been shown. Returns null when there is no template or
        /// no part of that name.
        /// </summary>
        private TextBox GetShipDateTextBox()
        {
            ShipDatePicker.ApplyTemplate();
            return ShipDatePicker.Template == null ? null : ShipDatePicker.Template.FindName("PART_TextBox", ShipDatePicker) as TextBox;
        }

        // A control that went read-only cannot stay focused.
        private void MoveFocusOutOfLockedControls()
        {
            // Nothing to move if no element has keyboard focus or the focused element is not a
            // DependencyObject.
            var focused = Keyboard.FocusedElement as DependencyObject;
            if (focused == null)
            {
                return;
            }

            // Only combo boxes and the date picker are checked, because locked text boxes stay
            // focusable in read-only mode.
            var lockedContainers = new List<DependencyObject>(_lockedComboBoxes) { ShipDatePicker };
            foreach (var container in lockedContainers)
            {
                if (focused == container || IsInside(focused, container))
                {
                    // The window itself has to be focusable, or Keyboard.Focus(this) would not
                    // take the focus.
                    Focusable = true;
                    Keyboard.Focus(this);
                    return;
                }
            }
        }

        /// <summary>
        /// Climbs through visual parents for visual elements and through logical parents for
        /// anything else, such as text elements that have no visual parent. The climb stops at the
        /// ancestor or at the root.
        /// </summary>
        private static bool IsInside(DependencyObject element, DependencyObject ancestor)
        {
            for (var current = element; current != null; current = current is Visual || current is System.Windows.Media.Media3D.Visual3D
                ? VisualTreeHelper.GetParent(current)
                : LogicalTreeHelper.GetParent(current))
            {
                if (current == ancestor)
                {
                    return true;
                }
            }

            return false;
        }

        // The text a box would hold once this keystroke or paste is applied.
        private static string ProposedText(TextBox box, string inserted)
        {
            // A null Text is treated as empty, so the substring arithmetic below works.
            var text = box.Text ?? "";
            // Clamping keeps the Substring calls in range even if the selection reaches past the
            // text.
            var start = Math.Min(box.SelectionStart, text.Length);
            var length = Math.Min(box.SelectionLength, text.Length - start);
            // Example: text "12.5", selection start 1, length 2, typed "9" gives "1" + "9" + "5" =
            // "195".
            return text.Substring(0, start) + inserted + text.Substring(start + length);
        }

        private void NumberBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var box = (TextBox)sender;
            // Handled set to true drops the keystroke. The whole resulting text is checked, not
            // just the new character, so a valid key in an invalid position is rejected too.
            e.Handled = !SpeeDeePortalParcelInput.IsNumberText(ProposedText(box, e.Text));
        }

        private void NumberBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            var box = (TextBox)sender;
            // Reads plain Unicode text and lets WPF convert other text formats. Any paste with no
            // text at all arrives as null.
            var pasted = e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true)
                ? e.SourceDataObject.GetData(DataFormats.UnicodeText, true) as string
                : null;

            // A paste that would leave a non-number is cancelled as a whole; nothing in it is
            // filtered or partly kept.
            if (pasted == null || !SpeeDeePortalParcelInput.IsNumberText(ProposedText(box, pasted.Trim())))
            {
                e.CancelCommand();
            }
            else
            {
                // Replaces the pasted data with the trimmed text. Example: pasting " 12 " into an
                // empty box inserts "12".
                e.DataObject = new DataObject(DataFormats.UnicodeText, pasted.Trim());
            }
        }

        // Space still types a space even with the digits-only filter - a lone space is not a value.
        private void NumberBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs for every close path. _isClosingAfterError is the only way past it while a call is
        /// in flight.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Do not let the window close while a call is in flight, unless it is closing after an error.
            if (_isBusy && !_isClosingAfterError)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// DragMove throws unless the left button is down, so the button state is checked first.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Ignored while busy. Window_Closing would cancel the close anyway, and returning early
        /// avoids starting one.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (_isBusy)
            {
                return;
            }
            Close();
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Only allowed on an editable, idle form. It restores defaults and clears the charges, the
        /// order number, the status and the label list shown.
        /// </summary>
        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            if (_isBusy || _isLocked)
            {
                return;
            }

            _viewModel.ResetToDefaults();
            ClearCharges();
            OrderNumber.Content = "XXXXXXXX";
            SetStatus("Status: Drafting In Process...");
            LabelListControl.ItemsSource = null;

            EvlaViaMessageBox.Show("Configuration reset to defaults.");
        }

        /// <summary>
        /// Locks the form for the duration of the quote. The finally block always passes
        /// unlock=true, so the form is editable again afterwards unless it was locked for good.
        /// </summary>
        private void GetRateButton_Click(object sender, RoutedEventArgs e)
        {
            if (_isBusy || _isLocked)
            {
                return;
            }

            // Pushes the focused box's value into the view model before validation reads it.
            CommitPendingEdits();
            if (!IsValid(false))
            {
                return;
            }

            try
            {
                SetLocked(true);
                BeginBusy();
                Mouse.OverrideCursor = Cursors.Wait;
                SetStatus("Status: Getting rate...");

                // Blocks the UI thread until the quote returns. The status text set just above was
                // flushed to the screen beforehand.
                var result = _api.GetQuote(_viewModel.BuildRequest());
                Mouse.OverrideCursor = null;

                if (!result.IsSuccess)
                {
                    ClearCharges();
                    SetStatus("Status: Rate not available.");
                    // A failed quote clears any earlier charges, so figures from a previous rate
                    // are not left on screen.
                    ShowErrors(SpeeDeePortalViewModel.AddServiceAreaHint(result.Errors), "SpeeDee could not rate this shipment");
                    return;
                }

                ShowCharges(result.Charges, result.Total);
                SetStatus("Status: Rate received (estimate).");

                var warnings = new List<string>(result.Warnings);
                // GetZeroPriceWarning returns null when there is nothing to warn about, so the
                // warning is added only when one comes back.
                var zeroPriceWarning = SpeeDeePortalViewModel.GetZeroPriceWarning(true, result.Total);
                if (zeroPriceWarning != null)
                {
                    warnings.Add(zeroPriceWarning);
                }
                // Warnings are shown after the charges have been painted, so the user sees the
                // figures behind the message box.
                ShowWarnings(warnings);
            }
            catch (Exception ex)
            {
                // The log gets the whole exception text; the user only sees its message.
                LogHelper.LogMessage("SpeeDee Portal GET RATE failed: " + ex, "", "GetRateButton_Click");
                ShowErrors(new List<ErrorModel> { new ErrorModel { Code = "ERROR", Description = ex.Message } }, "SpeeDee could not rate this shipment");
            }
            finally
            {
                Mouse.OverrideCursor = null;
                EndBusy(true);
            }
        }

        /// <summary>
        /// Like the rate button, this locks before any call. The decision whether to unlock is made
        /// in the finally block from the state the attempt leaves behind.
        /// </summary>
        private void ShipAndPrintButton_Click(object sender, RoutedEventArgs e)
        {
            if (_isBusy || _isLocked)
            {
                return;
            }

            CommitPendingEdits();
            if (!IsValid(true))
            {
                return;
            }

            // Stays false unless ShipAndPrint returns normally with true. The finally block and
            // the utility-shutdown close both depend on it.
            var isShipped = false;

            // Cleared here, not in the catch: an error later in a retry must not read the previous attempt's flag.
            _isCreateAttempted = false;
            _isCreateRefused = false;

            try
            {
                SetLocked(true);
                BeginBusy();
                Mouse.OverrideCursor = Cursors.Wait;

                // Blocks the UI thread through the create, the waits, the label fetch and the
                // printing.
                isShipped = ShipAndPrint();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("SpeeDee Portal SHIP & PRINT failed: " + ex, "", "ShipAndPrintButton_Click");
                Mouse.OverrideCursor = null;

                var errors = new List<ErrorModel> { new ErrorModel { Code = "ERROR", Description = ex.Message } };
                // An order was opened and nothing was mapped, so the user has to deal with that
                // order by hand. The cause follows IsCancelFailed, which a cancel attempt may have
                // set just before the throw.
                if (!string.IsNullOrEmpty(OpenOrderId) && !IsShipResultMapped)
                {
                    var detail = GetActionNeededMessage(OpenOrderId, _shipRequest, PortalUrl, IsCancelFailed ? ActionNeededCause.CancelFailed : ActionNeededCause.UnexpectedError);
                    LogHelper.LogMessage(detail, "", "ShipAndPrintButton_Click");
                    errors.Add(new ErrorModel { Code = "ACTION NEEDED", Description = detail });
                }
                else if (_isCreateAttempted && !_isCreateRefused && !_isOrderIdReturned && !IsCreateUnknown)
                {
                    MarkCreateUnknown(_createAttemptedAt);
                    errors.Add(new ErrorModel { Code = "ACTION NEEDED", Description = CreateUnknownNote });
                }
                // The create-unknown heading is used only when there is no open order to name; an
                // open order gets the generic heading.
                ShowErrors(errors, IsCreateUnknown && string.IsNullOrEmpty(OpenOrderId) ? CreateUnknownHeading : "Shipment not completed");
            }
            finally
            {
                Mouse.OverrideCursor = null;
                // Unlocks only if nothing shipped, no order id came back, no unknown create is
                // pending, and the create was either never sent or refused. Examples: a refusal
                // unlocks; a cancelled order locks for good, because an id came back; a throw
                // before the create unlocks.
                var unlock = !isShipped && !_isOrderIdReturned && !IsCreateUnknown && (!_isCreateAttempted || _isCreateRefused);
                if (!unlock)
                {
                    // From here on, SetLocked(false) has no effect.
                    _isLockedForGood = true;
                }

                // After a successful ship with utility shutdown the window closes; otherwise the busy state ends here.
                if (!isShipped || !_isUtilityShutdown)
                {
                    // On a successful utility-shutdown ship the window closes below, so no queued
                    // EndBusy is needed.
                    EndBusy(unlock);
                }
            }

            // _isBusy is cleared directly rather than through EndBusy, whose callback is queued,
            // so Window_Closing lets this Close through straight away.
            if (isShipped && _isUtilityShutdown)
            {
                _isBusy = false;
                Close();
            }
        }

        // Create, wait for the tracking numbers, fetch labels + charges, print one label per parcel.
        private bool ShipAndPrint()
        {
            // Warnings are collected through the whole flow and shown once at the end, after any
            // print errors.
            var warnings = new List<string>();
            // Captured before the create. The tracking wait asks for this many items, and the
            // label check below compares the number of label rows against it.
            var requestedParcelCount = _viewModel.Parcels.Count;

            SetStatus("Status: Creating SpeeDee order...");

            var createRequest = _viewModel.BuildRequest();
            // Set together with _isCreateAttempted, before the call, so a throw inside CreateOrder
            // still counts as a create that may have gone out.
            _createAttemptedAt = DateTime.Now;
            _isCreateAttempted = true;

            // The outcome decides the branch: Created with an id goes on, Refused stops cleanly,
            // and anything else leaves it open whether the order exists.
            var created = _api.CreateOrder(createRequest);
            // A UTC time taken after the answer. WaitForOrderReady gets it so that only an order
            // page fetched after the create finished is used.
            var createFinishedAtUtc = DateTime.UtcNow; // after the create answer came back

            // Created with an order id, refused with an answer, or anything else: SpeeDee may have created an order.
            if (created.Outcome == SpeeDeePortalCreateOutcome.Created && !string.IsNullOrEmpty(created.OrderId))
            {
                // Past this point the window can no longer unlock, whatever happens next.
                _isOrderIdReturned = true;
            }
            else if (created.Outcome == SpeeDeePortalCreateOutcome.Refused)
            {
                // A refusal is a clear answer that no order exists, so the finally block in the
                // click handler unlocks the form for corrections.
                _isCreateRefused = true;
                SetStatus("Status: Not shipped.");
                ShowErrors(SpeeDeePortalViewModel.AddServiceAreaHint(created.Errors), "SpeeDee did not create the order");
                return false;
            }
            else
            {
                // Uses the send time the API reports if it has one, and the local attempt time
                // otherwise.
                MarkCreateUnknown(created.SentAt ?? _createAttemptedAt);
                var errors = new List<ErrorModel> { new ErrorModel { Code = "ACTION NEEDED", Description = CreateUnknownNote } };
                // Null error lists are tolerated. The action-needed note is listed first so it
                // sits at the top of the dialog.
                errors.AddRange(created.Errors ?? new List<ErrorModel>());
                ShowErrors(errors, CreateUnknownHeading);
                return false;
            }

            var orderId = created.OrderId;
            // Set before any further call, so an exception in a later step reaches the click
            // handler's catch with an order id to report.
            OpenOrderId = orderId;
            EvlaVia.Helpers.LogHelper.LogMessage("SpeeDee Portal: order " + orderId + " created (" + requestedParcelCount + " box(es)) for ship request " + (_shipRequest != null ? _shipRequest.Id.ToString(CultureInfo.InvariantCulture) : "?") + ". Not yet complete.", "", "ShipAndPrint");
            warnings.AddRange(created.Warnings);

            // Shows the real order id in place of the placeholder from reset.
            OrderNumber.Content = orderId;
            SetStatus("Status: Order " + orderId + " created; waiting for tracking numbers...");

            // SpeeDee returns one item per requested parcel, each with its own tracking barcode.
            var tracking = _api.WaitForTrackingNumbers(orderId, requestedParcelCount, 30, 1000, PaintingWait);

            // PaintingWait is passed in as the wait's sleep, so the window keeps repainting and
            // the status text stays current during the poll. If no full set of tracking numbers
            // arrives, the open order is cancelled.
            if (!tracking.IsSuccess)
            {
                CancelAfterFailure(orderId, tracking.Errors);
                return false;
            }

            SetStatus("Status: Waiting for SpeeDee to finish the order…");

            // The order page must have been fetched at or after createFinishedAtUtc before its
            // totals, status and tracking numbers are trusted - see WaitForOrderReady in the API.
            var ready = _api.WaitForOrderReady(orderId, createFinishedAtUtc, 5, 30, 1000, PaintingWait);
            // A failed readiness wait also cancels the order, before any charge is read or any
            // label is fetched.
            if (!ready.IsSuccess)
            {
                CancelAfterFailure(orderId, ready.Errors);
                return false;
            }

            SetStatus("Status: Getting charges...");

            // Stays 0 if the order lookup fails. That 0 is what MapShipResult records.
            var charged = 0d;
            var orderLookup = _api.GetOrder(orderId);
            string zeroPriceWarning = null;
            // Only a successful lookup replaces the quote figures on screen and can raise the
            // zero-price warning.
            if (orderLookup.IsSuccess)
            {
                charged = orderLookup.Total;
                ShowCharges(orderLookup.Charges, charged);
                zeroPriceWarning = SpeeDeePortalViewModel.GetZeroPriceWarning(true, charged);
            }
            else
            {
                // The shipment still goes ahead: a charge that cannot be read is recorded as 0.
                warnings.Add("Could not read the charges for order " + orderId + " (" + orderLookup.ErrorText + "). The shipment is recorded with a total of 0.");
                // The quote's figures are cleared so they are not taken for the real charges.
                ClearCharges();
            }

            SetStatus("Status: Getting labels...");

            // The labels are fetched for the whole order at once and matched to the parcels below.
            var labels = _api.GetLabels(orderId);

            // Sorted by ItemNumber so that sequence numbers 1..n, the file names and the print
            // order follow the carrier's item order.
            var items = tracking.Items.OrderBy(i => i.ItemNumber).ToList();

            var rows = new List<SpeeDeePortalLabelRowItem>();
            // Copies any errors the label call reported. Even with IsSuccess true, any error in
            // this list makes the check below cancel the order.
            var labelErrors = new List<ErrorModel>(labels.Errors);
            if (labels.IsSuccess)
            {
                for (var i = 0; i < items.Count; i++)
                {
                    var item = items[i];

                    // Match by item id first, then by barcode; never by position alone.
                    var label = labels.Labels.FirstOrDefault(l => !string.IsNullOrEmpty(item.ItemId) && l.ItemId == item.ItemId)
                                ?? labels.Labels.FirstOrDefault(l => l.ItemBarcode == item.Barcode);

                    // A missing label is recorded and the loop goes on, so the error list names
                    // every parcel that has no label.
                    if (label == null)
                    {
                        labelErrors.Add(new ErrorModel { Code = "LABEL", Description = "SpeeDee returned no label for parcel " + (i + 1) + " (" + item.Barcode + ")." });
                        continue;
                    }

                    // RawBytes is what gets printed and saved. RawContent is the same bytes
                    // decoded as UTF-8, used only by the clipboard copy.
                    rows.Add(new SpeeDeePortalLabelRowItem
                    {
                        SequenceNumber = i + 1,
                        TrackingNumber = item.Barcode,
                        RawBytes = label.LabelBytes,
                        RawContent = Encoding.UTF8.GetString(label.LabelBytes),
                    });
                }
            }

            // Example: 3 parcels, 2 matched labels and no errors adds "SpeeDee returned 2 label(s)
            // for 3 parcel(s)." and cancels. A partial set of labels never ships.
            if (!labels.IsSuccess || labelErrors.Count > 0 || rows.Count != requestedParcelCount)
            {
                if (labelErrors.Count == 0)
                {
                    labelErrors.Add(new ErrorModel { Code = "LABEL", Description = "SpeeDee returned " + rows.Count + " label(s) for " + requestedParcelCount + " parcel(s)." });
                }

                CancelAfterFailure(orderId, labelErrors);
                return false;
            }

            // Mapping happens before saving and printing, so a save or print failure does not undo
            // the shipment, and IsShipResultMapped is true from here on.
            shipResult = _viewModel.MapShipResult(orderId, items, charged);

            var printErrors = new List<ErrorModel>();
            // Save errors go into the same list as print errors and are shown together under the
            // printing heading.
            SaveLabelFiles(rows, printErrors);
            SetStatus("Status: Printing labels...");
            PrintLabels(rows, printErrors);

            // Stored only now, so reprint buttons exist only for a shipment that passed every
            // check.
            _labelRows = rows;
            LabelListControl.ItemsSource = rows;
            // Hides the action buttons and shows the label list. Together with the lock this keeps
            // the same form from being shipped twice.
            ButtonsPanel.Visibility = Visibility.Hidden;
            PreviewPanel.Visibility = Visibility.Visible;

            // The shipment counts as successful even if some labels failed to print; the status
            // text points the user to PRINT.
            SetStatus((printErrors.Count == 0 ? "Status: Shipment Successful! " + rows.Count + " label(s) printed." : "Status: Shipment Successful. Some labels did not print; use PRINT to reprint.")
                + (zeroPriceWarning == null ? "" : " " + zeroPriceWarning));

            // The total is formatted to two decimals with the invariant culture, and the currency
            // is fixed at USD.
            EvlaVia.Helpers.LogHelper.LogMessage("SpeeDee Portal: order " + orderId + " shipped, master tracking " + shipResult.ShipmentInformation.MasterTrackingNumber + ", total " + charged.ToString("0.00", CultureInfo.InvariantCulture) + " USD.", "", "ShipAndPrint");

            Mouse.OverrideCursor = null;
            // Print errors come before the warnings, and each uses its own modal dialog.
            if (printErrors.Count > 0)
            {
                ShowErrors(printErrors, "Shipment created, but printing failed");
            }
            ShowWarnings(warnings);
            // The click handler treats true as shipped: it locks for good and, with utility
            // shutdown on, closes the window.
            return true;
        }

        // The create call went out but SpeeDee gave no clear answer, so EvlaVia records nothing and alerts the user:
        // SpeeDee may or may not have an order for what was sent.
        private void MarkCreateUnknown(DateTime sentAt)
        {
            // Set before the note is built, so an exception raised while building the note still
            // leaves the window locked.
            IsCreateUnknown = true;
            // A null ship-to becomes an empty model, so the note falls back to the wording "an
            // order".
            var orderTo = _viewModel.ShipTo ?? new ShipToModel();
            // Builds the note once and stores it. GetPendingActionNote and later error lists reuse
            // this exact text.
            CreateUnknownNote = GetCreateUnknownMessage(_shipRequest, sentAt, orderTo.Company, orderTo.Address1, orderTo.City, PortalUrl);
            EvlaVia.Helpers.LogHelper.LogMessage(CreateUnknownNote, "", "MarkCreateUnknown");

            // Stays on screen after the dialog closes and points the user to the note.
            SetStatus("Status: Not shipped; SpeeDee may have created an order (see the note).");
        }

        // A tracking, routing or label problem leaves an already-open order: cancel it straight away, so the
        // user does not have to find and void it themselves and cannot ship it by accident.
        private void CancelAfterFailure(string orderId, List<ErrorModel> errors)
        {
            // Shown before the cancel call, which blocks the UI thread.
            SetStatus("Status: Problem with order " + orderId + "; cancelling it...");

            // Copied so that the outcome added below does not change the caller's list.
            var allErrors = new List<ErrorModel>(errors ?? new List<ErrorModel>());

            // The cancel is the only step here that talks to the portal; the rest only updates the
            // window's state.
            var cancelled = _api.CancelOrder(orderId);
            if (cancelled.IsSuccess)
            {
                // Clearing the id tells both GetPendingActionNote and the click handler's catch
                // that no order is left to report.
                OpenOrderId = null;
                EvlaVia.Helpers.LogHelper.LogMessage("SpeeDee Portal: order " + orderId + " cancelled after a tracking, routing or label failure.", "", "CancelAfterFailure");

                allErrors.Add(new ErrorModel { Code = "CANCELLED", Description = "SpeeDee order " + orderId + " was cancelled; nothing was shipped. Close this window and ship the order again." });
                OrderNumber.Content = orderId + " (cancelled)";
                SetStatus("Status: Not shipped; order " + orderId + " cancelled.");
            }
            else
            {
                // The order stays open in SpeeDee and needs voiding by hand.
                IsCancelFailed = true;
                EvlaVia.Helpers.LogHelper.LogMessage("SpeeDee Portal: could not cancel order " + orderId + " after a tracking, routing or label failure: " + cancelled.Exception, "", "CancelAfterFailure");

                // The exception detail travels in AdditionalInformation, so the error window can
                // show it next to the short message.
                allErrors.Add(new ErrorModel { Code = "NOT_CANCELLED", Description = "Could not cancel SpeeDee order " + orderId + ". Cancel it in the ShipIt portal before shipping again." ,AdditionalInformation=cancelled.Exception});
                SetStatus("Status: Not shipped; order " + orderId + " could not be cancelled.");
            }

            // No label file was saved or printed for this shipment, so nothing in it may be reprinted.
            foreach (var row in _labelRows)
            {
                // With CanPrint false, PrintLabel_Click returns at once for these rows.
                row.CanPrint = false;
            }

            // One dialog lists the step's errors followed by the cancel outcome.
            ShowErrors(allErrors, "Shipment not completed");
        }

        /// <summary>
        /// Writes one file per row and sets row.FilePath before each write. The first exception
        /// stops the remaining rows and is reported as a single SAVE error.
        /// </summary>
        private void SaveLabelFiles(List<SpeeDeePortalLabelRowItem> rows, List<ErrorModel> errors)
        {
            try
            {
                // The folder sits under the application's base directory.
                var directory = Path.Combine(AppContext.BaseDirectory, "AppData\\Reports\\Output\\Labels");
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                foreach (var row in rows)
                {
                    // Example: sequence 2 and tracking "AB/12" give
                    // "SpeeDeePortalZPLLabel2_AB_12.zpl", because '/' cannot appear in a file
                    // name.
                    row.FilePath = Path.Combine(directory, "SpeeDeePortalZPLLabel" + row.SequenceNumber + "_" + MakeFileNameSafe(row.TrackingNumber) + ".zpl");
                    File.WriteAllBytes(row.FilePath, row.RawBytes);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the same text goes into the error list.
                LogHelper.LogMessage("SpeeDee Portal: could not save label files: " + ex.Message, "", "SaveLabelFiles");
                errors.Add(new ErrorModel { Code = "SAVE", Description = "Could not save the label files: " + ex.Message });
            }
        }

        private void PrintLabels(List<SpeeDeePortalLabelRowItem> rows, List<ErrorModel> errors)
        {
            // The printer name comes from the view model, so the printer the user picked in the
            // form is the one used.
            var printerName = _viewModel.ShipmentInformation.PrinterName;
            var queue = ResolveQueue(printerName);
            // If the queue cannot be resolved, no label is sent and a single error tells the user
            // to reprint each label by hand.
            if (string.IsNullOrWhiteSpace(queue))
            {
                errors.Add(new ErrorModel { Code = "PRINT_FAIL", Description = "Printer '" + printerName + "' could not be found on this PC. Fix the printer, then use PRINT on each label." });
                return;
            }

            // Same raw path the PRINT button uses, one label at a time.
            foreach (var row in rows.OrderBy(r => r.SequenceNumber))
            {
                // Each label is sent on its own. A failure is recorded and the loop moves on to
                // the next label.
                var failure = PrintLabel(queue, row);
                if (failure != null)
                {
                    errors.Add(new ErrorModel { Code = "PRINT_FAIL", Description = failure });
                }
            }
        }

        // Sends one label's exact bytes to the printer.
        private static string PrintLabel(string queue, SpeeDeePortalLabelRowItem row)
        {
            // Returns null on success and a message naming the label otherwise. Exceptions are
            // turned into messages, so one bad label cannot stop the print loop.
            try
            {
                // A false return means the spooler did not take the job; no exception is raised in
                // that case.
                if (RawPrinterHelper.SendBytesArrayToPrinter(queue, row.RawBytes))
                {
                    return null;
                }

                return "Label " + row.SequenceNumber + " (" + row.TrackingNumber + "): the spooler rejected the job for printer '" + queue + "'.";
            }
            catch (Exception ex)
            {
                return "Label " + row.SequenceNumber + " (" + row.TrackingNumber + "): " + ex.Message;
            }
        }

        /// <summary>
        /// Returns "" when the name is blank, when no resolver is set, when the resolver returns
        /// null, or when it throws. Callers only check for blank.
        /// </summary>
        private string ResolveQueue(string printerName)
        {
            if (string.IsNullOrWhiteSpace(printerName) || _defaults.ResolvePrinterQueue == null)
            {
                return "";
            }

            try
            {
                return _defaults.ResolvePrinterQueue(printerName) ?? "";
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("SpeeDee Portal: could not resolve printer '" + printerName + "': " + ex.Message, "", "ResolveQueue");
                return "";
            }
        }

        // Reprints the one label whose button was clicked, and marks that button as used once it printed.
        private void PrintLabel_Click(object sender, RoutedEventArgs e)
        {
            // Each button's DataContext is its label row from the list's item template.
            var button = sender as Button;
            var row = button == null ? null : button.DataContext as SpeeDeePortalLabelRowItem;
            // Ignored while busy or when the row's CanPrint is off.
            if (_isBusy || row == null || !row.CanPrint)
            {
                return;
            }

            var printerName = _viewModel.ShipmentInformation.PrinterName;

            string failure;
            try
            {
                // Busy for the length of the print. EndBusy(false) leaves the locked state
                // unchanged, because the form is already locked after a ship.
                BeginBusy();
                var queue = ResolveQueue(printerName);
                failure = string.IsNullOrWhiteSpace(queue)
                    ? "Printer '" + printerName + "' could not be found on this PC."
                    : PrintLabel(queue, row);
            }
            finally
            {
                // The state reset is queued. The colour and dialog below run right away on this
                // thread.
                EndBusy(false);
            }

            // The button colour shows the outcome of the last attempt for that label.
            if (failure == null)
            {
                button.Background = (Brush)new BrushConverter().ConvertFromString("#FF4CB1E2");
                SetStatus("Status: Label " + row.SequenceNumber + " sent to the printer.");
            }
            else
            {
                // Red marks a failed reprint; the dialog gives the reason.
                button.Background = Brushes.Red;
                ShowErrors(new List<ErrorModel> { new ErrorModel { Code = "PRINT_FAIL", Description = failure } }, "Reprint failed");
            }
        }

        // Copies the label to the Windows clipboard. SetText runs on this UI thread - a clipboard write
        // off the STA thread never reaches the user's desktop clipboard.
        private void CopyLabel_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var row = button == null ? null : button.DataContext as SpeeDeePortalLabelRowItem;
            // No row or no decoded text means nothing to copy.
            if (row == null || string.IsNullOrEmpty(row.RawContent))
            {
                return;
            }

            try
            {
                // The clipboard can be held open by another program, which makes this call throw;
                // that case is caught below.
                Clipboard.SetText(row.RawContent);
                button.Background = (Brush)new BrushConverter().ConvertFromString("#FF4CB1E2");
            }
            catch (Exception ex)
            {
                // A failed copy is logged, marked red and reported, and the user may try again.
                LogHelper.LogMessage("SpeeDee Portal: could not copy label " + row.SequenceNumber + " to the clipboard: " + ex.Message, "", "CopyLabel_Click");
                button.Background = Brushes.Red;
                ShowErrors(new List<ErrorModel> { new ErrorModel { Code = "COPY", Description = "Could not copy the label to the clipboard (another program may be using it). Try COPY again." } }, "Label not copied");
            }
        }
        /// <summary>
        /// Lets the user keep a copy of one label anywhere. The suggested name is the same one used
        /// for the automatic file.
        /// </summary>
        private void SaveLabel_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var row = button == null ? null : button.DataContext as SpeeDeePortalLabelRowItem;
            if (row == null)
            {
                return;
            }

            var saveFileDialog = new SaveFileDialog
            {
                FileName = "SpeeDeePortalZPLLabel" + row.SequenceNumber + "_" + MakeFileNameSafe(row.TrackingNumber) + ".zpl",
                DefaultExt = ".zpl",
                Filter = "ZPL files (*.zpl)|*.zpl|All files (*.*)|*.*"
            };

            // ShowDialog returns a bool?, so comparing with true treats both a cancel and null as
            // no save.
            if (saveFileDialog.ShowDialog(this) == true)
            {
                try
                {
                    // Writes the exact label bytes, the same ones that are printed.
                    File.WriteAllBytes(saveFileDialog.FileName, row.RawBytes);
                    // Marks the button as used, like the PRINT button.
                    button.Background = (Brush)new BrushConverter().ConvertFromString("#FF4CB1E2");
                    EvlaViaMessageBox.Show("Label saved successfully!");
                }
                catch (Exception ex)
                {
                    button.Background = Brushes.Red;
                    // The exception's HResult is used as the error code in the dialog.
                    ShowErrors(new List<ErrorModel> { new ErrorModel { Code = ex.HResult.ToString(), Description = ex.Message } }, "Label not saved");
                }
            }
        }

        /// <summary>
        /// Applied at once, so the buttons are disabled before the blocking call starts.
        /// </summary>
        private void BeginBusy()
        {
            _isBusy = true;
            ApplyControlStates();
        }

        /// <summary>
        /// Queued at ApplicationIdle, below input priority. Clicks that piled up during the
        /// blocking call are handled first, while _isBusy is still true, so they are ignored.
        /// </summary>
        private void EndBusy(bool unlock)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                _isBusy = false;
                if (unlock)
                {
                    SetLocked(false);
                }
                else
                {
                    // Keeps the locked state it held before.
                    ApplyControlStates();
                }
            }));
        }

        /// <summary>
        /// isShipAndPrint selects the view model's stricter rule set for shipping.
        /// </summary>
        private bool IsValid(bool isShipAndPrint)
        {
            // An empty list means the form is valid; each item is one message for the user.
            var problems = _viewModel.Validate(isShipAndPrint);
            if (problems.Count == 0)
            {
                return true;
            }

            // Each problem appears as its own VALIDATION row in the error window.
            ShowErrors(problems.Select(m => new ErrorModel { Code = "VALIDATION", Description = m }).ToList(), "Please correct the following");
            return false;
        }

        // Commits a text box the user is still typing into, so its value reaches the view model before validation.
        private void CommitPendingEdits()
        {
            // Only a focused text box can hold an edit that has not been pushed yet; any other
            // focused control is left alone.
            var textBox = Keyboard.FocusedElement as TextBox;
            if (textBox != null)
            {
                // A box with no Text binding has nothing to push, so it is skipped.
                var expression = textBox.GetBindingExpression(TextBox.TextProperty);
                if (expression != null)
                {
                    expression.UpdateSource();
                }
            }
        }

        /// <summary>
        /// SummarizeCharges splits the charges into base and extras. The three labels show its
        /// figures to two decimals in USD.
        /// </summary>
        private void ShowCharges(List<SpeeDeePortalCharge> charges, double total)
        {
            var summary = SpeeDeePortalViewModel.SummarizeCharges(charges, total);

            BaseCharge.Content = "USD " + summary.Base.ToString("0.00", CultureInfo.InvariantCulture);
            ExtrasCharge.Content = "USD " + summary.Extras.ToString("0.00", CultureInfo.InvariantCulture);
            Total.Content = "USD " + summary.Total.ToString("0.00", CultureInfo.InvariantCulture);
            // The tooltip lists the summary lines one per row, or is cleared when there are none.
            ExtrasRow.ToolTip = summary.Lines.Count == 0 ? null : string.Join(Environment.NewLine, summary.Lines);
        }

        /// <summary>
        /// Puts the same zero figures on screen that reset shows.
        /// </summary>
        private void ClearCharges()
        {
            BaseCharge.Content = "USD 0.00";
            ExtrasCharge.Content = "USD 0.00";
            Total.Content = "USD 0.00";
            ExtrasRow.ToolTip = null;
        }

        // Keeps painting while the wait sleeps - no message loop runs on the UI thread otherwise.
        private void PaintingWait(int milliseconds)
        {
            // Example: 120 ms pumps the queue, sleeps 50, pumps, sleeps 50, pumps, sleeps 20,
            // pumps again and returns.
            var until = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (true)
            {
                // Invoking an empty action at Background priority on the UI thread runs every
                // queued item of higher priority first, such as rendering and input, so the window
                // repaints during the wait.
                Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));

                var remaining = (int)(until - DateTime.UtcNow).TotalMilliseconds;
                if (remaining <= 0)
                {
                    return;
                }

                // Sleeps in steps of at most 50 ms, so the window is never more than about 50 ms
                // from its next repaint.
                Thread.Sleep(Math.Min(50, remaining));
            }
        }

        private void SetStatus(string text)
        {
            Status.Text = text;
            // The same flush makes the new status text appear before the next blocking call
            // starts.
            Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
        }

        // Shows the problems in the shared error window, owned by this window.
        private void ShowErrors(List<ErrorModel> errors, string heading)
        {
            // Clears the wait cursor so the dialog can be used with a normal pointer.
            Mouse.OverrideCursor = null;
            // Owned by this window so it stays on top of it. ShowDialog blocks until the user
            // closes it.
            var dialog = new SpeeDeePortalErrorResponseWindow(errors, heading) { Owner = this };
            dialog.ShowDialog();
        }

        // Warnings are not errors - shown quietly afterwards.
        private void ShowWarnings(List<string> warnings)
        {
            // Nothing is shown for a null or empty list.
            if (warnings == null || warnings.Count == 0)
            {
                return;
            }

            // All warnings share one message box, one per line.
            EvlaViaMessageBox.Show(string.Join(Environment.NewLine, warnings), "SpeeDee Portal", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Replaces each character that is invalid in a file name with '_'. A null value gives an
        /// empty string.
        /// </summary>
        private static string MakeFileNameSafe(string value)
        {
            var result = value ?? "";
            foreach (var invalid in Path.GetInvalidFileNameChars())
            {
                result = result.Replace(invalid, '_');
            }
            return result;
        }
    }
}
