/*
 * Lets an operator enter parcel rows (weight, dimensions, package type, quantity) in a grid, then
 * either rate them against the enabled carriers or hand them straight back as parcels for the
 * shipment. The rows live in model.RateShopPackageCollection. The grid's keyboard handlers, the
 * scale/scan input box and the function-key shortcuts all edit those rows, and CalculateTotal
 * keeps the parcel-count and total-weight boxes in step. Rating runs RateShipment on a
 * BackgroundWorker: it rebuilds shipRequest.Parcels from the input-enabled rows, gathers rates
 * from each carrier provider, filters and sorts them, and marshals the results back through the
 * Dispatcher. Picking a rate, or the direct Ship action, writes into shipRequest and ends the
 * dialog through DialogResult.
 */
namespace EvlaVia.UI.Windows.Workstation
{
    #region Namespaces

    using EvlaVia.CarrierApi;
    using EvlaVia.CarrierApi.Common;
    using EvlaVia.CarrierApi.Common.Enums;
    using EvlaVia.CarrierApi.Common.Models;
    using EvlaVia.CarrierApi.Endicia;
    using EvlaVia.CarrierApi.FedEx;
    using EvlaVia.CarrierApi.Models;
    using EvlaVia.CarrierApi.UPS.V1;
    using EvlaVia.CarrierApi.USPS;
    using EvlaVia.Common.Enums;
    using EvlaVia.Common.Models;
    using EvlaVia.Configuration;
    using EvlaVia.Configuration.Entities;
    using EvlaVia.Configuration.Models;
    using EvlaVia.Configuration.Repository;
    using EvlaVia.Expressions;
    using EvlaVia.Helpers;
    using EvlaVia.Library;
    using EvlaVia.Library.Transformers.Inbound;
    using EvlaVia.SLC.Library.Helpers;
    using EvlaVia.UI.AppCode;
    using EvlaVia.UI.Controls.Shared.LoadingControl;
    using EvlaVia.UI.Windows.RateShop;
    using EvlaVia.WPF.UserControls.Prompts;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Dynamic.Core;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    #endregion Namespaces

    /// <summary>
    /// Interaction logic for RateShoppingWorkStationWindow.xaml
    /// </summary>
    public partial class RateShoppingWorkStationWindow : Window
    {
        #region Variables
        /// <summary>
        /// Request shared with the caller. The constructor replaces this default instance with the
        /// caller's object, and later steps change it in place (parcels, parcel count, residential
        /// flag, IsCancelled, carrier service), so the caller reads the outcome from the same
        /// object after the window closes.
        /// </summary>
        private ShipRequest shipRequest = new ShipRequest();

        /// <summary>
        /// Carrier services to drop from rate results; when null, FilterServices is skipped
        /// entirely.
        /// </summary>
        private List<ServiceModel> excludeServices = new List<ServiceModel>();

        private AutoResetEvent cancelShipment = new AutoResetEvent(false);

        /// <summary>
        /// Bound as the DataContext. Its RateShopPackageCollection is the parcel grid's row list,
        /// and most handlers below read, reorder or flag rows in it.
        /// </summary>
        protected readonly RateShopViewModel model;

        private ShipRequestRepository shipRequestRepository = new ShipRequestRepository();
        private List<RateShopPackageType> lstRateShopPackageType = new List<RateShopPackageType>();

        private DateTime fsLastRaised;
        /// <summary>
        /// Set by IsScaleConnected from the configured device name before the device is tested, so
        /// a configured but unplugged scale still switches Return in the grid to MoveToNextRow
        /// instead of jumping to txtDimensions.
        /// </summary>
        private bool isSerialPortScale = false;
        private bool isHIDPortScale = false;
        /// <summary>
        /// Characters typed or scanned into txtDimensions are buffered here until Return, then
        /// parsed as dash-separated weight and dimensions and cleared.
        /// </summary>
        private string scaleData = "";
        #endregion Variables

        #region Constuctors

        /// <summary>
        /// Initializes a new instance of the <see cref="RateShoppingWorkStationWindow" /> class.
        /// </summary>
        /// <param name="_shipRequest">The ship request.</param>
        /// <param name="orderNumber">The order number.</param>
        /// <param name="excludeServices">The services to exclude from the rates.</param>
        public RateShoppingWorkStationWindow(ShipRequest _shipRequest, string orderNumber, List<ServiceModel> excludeServices)
        {
            // Must run first, because the following lines write to named controls such as
            // txtOrderNumber and spRateShopping.
            InitializeComponent();
            shipRequest = _shipRequest;
            txtOrderNumber.Text = orderNumber;
            this.excludeServices = excludeServices;

            // The view model is created and bound before LoadParcels, which writes directly into
            // its row collection.
            model = new RateShopViewModel();
            this.DataContext = model;

            // Parcel-creation-only mode: hides the rate-shopping panel and the rate button, shows
            // the direct Ship button and shrinks the window to 435 units high.
            if (shipRequest.IsRateShop == false && shipRequest.IsParcelCreation == true)
            {
                spRateShopping.Visibility = Visibility.Collapsed;
                imgShip.Visibility = Visibility.Visible;
                imgRateShipment.Visibility = Visibility.Collapsed;
                Height = 435;
            }

            // Existing parcels go into the parcel grid first; LoadRateShopping then fills the rate
            // grid with blank rows.
            LoadParcels();
            LoadRateShopping();
        }

        #endregion Constuctors

        #region Events

        /// <summary>
        /// Copies the request's existing parcels into grid rows. The first five parcels overwrite
        /// the rows already at positions 0 to 4; any further parcels are appended as new rows with
        /// edit/delete turned off. For example, 7 parcels fill rows 0 to 4 in place and append rows
        /// with RowIndex 5 and 6. Each parcel becomes its own row with quantity "1".
        /// </summary>
        private void LoadParcels()
        {
            // When the rate-shop Weight setting is empty, existing parcels are not preloaded at
            // all, and the grid keeps whatever rows the view model started with.
            if (string.IsNullOrEmpty(Config.ERP.OrderOptions.OrderProcessing.RateShop.Weight))
            {
                return;
            }

            if (shipRequest.Parcels.Count == 0)
            {
                return;
            }

            short index = 0;
            foreach (var parcel in shipRequest.Parcels)
            {
                if (index < 5)
                {
                    model.RateShopPackageCollection[index].RowIndex = index;
                    model.RateShopPackageCollection[index].Weight = parcel.ParActualWeight.Value.ToString();
                    model.RateShopPackageCollection[index].Length = parcel.Length.Value.ToString();
                    model.RateShopPackageCollection[index].Width = parcel.Width.Value.ToString();
                    model.RateShopPackageCollection[index].Height = parcel.Height.Value.ToString();
                    model.RateShopPackageCollection[index].Quantity = "1";
                    model.RateShopPackageCollection[index].IsEditDeleteEnabled = true;
                    model.RateShopPackageCollection[index].IsInputControlEnabled = true;
                    model.RateShopPackageCollection[index].IsEmptyRow = false;
                }
                else
                {
                    model.RateShopPackageCollection.Add(
                         new RateShopPackageModel
                         {
                             RowIndex = index,
                             Weight = parcel.ParActualWeight.Value.ToString(),
                             Quantity = "1",
                             Length = parcel.Length.Value.ToString(),
                             Width = parcel.Width.Value.ToString(),
                             Height = parcel.Height.Value.ToString(),
                             IsInputControlEnabled = true,
                             IsEditDeleteEnabled = false,
                             IsEmptyRow = false
                         });
                }

                index++;
            }

            // At least one row now holds data, so rating is allowed.
            imgRateShipment.IsEnabled = true;

            // Refreshes the parcel-count and total-weight boxes from the rows just loaded.
            CalculateTotal();
        }

        /// <summary>
        /// Shows eight blank rate rows so the rate grid keeps a fixed, empty layout before any
        /// rating. RateShipment pads its results to the same eight rows.
        /// </summary>
        private void LoadRateShopping()
        {
            List<CarrierApiRateShopModel> rates = new List<CarrierApiRateShopModel>();
            for (int i = 1; i <= 8; i++)
            {
                rates.Add(new CarrierApiRateShopModel()
                {
                    Carrier = ""
                });
            }

            dgRateShopping.ItemsSource = rates;
        }

        /// <summary>
        /// After layout: it ensures an editable entry row exists, sets up the scale option, and
        /// resets the active-row tracker.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Insert at least new row to enable Rate button
            if (model.RateShopPackageCollection.Count(c => c.IsInputControlEnabled) == 0)
            {
                // The add handler ignores its sender and event arguments, so it can be called
                // directly with nulls.
                this.imgAdd_MouseDown_1(null, null);
            }

            // Without a detected scale, the weight-from-scale option is forced off and disabled so
            // the operator cannot turn it on.
            if (!IsScaleConnected())
            {
                chkWeightFromScale.IsChecked = false;
                chkWeightFromScale.IsEnabled = false;
            }
            else
            {
                // With a scale, the caret goes to the weight box of the top row.
                FocusSelectedControl(0, 0, "txtWeight");
            }

            // Copies the checkbox state set above into RateShopActiveRow, so it must run after the
            // scale check.
            SetActiveRowDefaultValues();
        }

        /// <summary>
        /// Reads the "Scale" resource mapping and compares its value with three known device names:
        /// two are tested as USB HID devices by vendor/product id, and one through SerialPortScale.
        /// A missing mapping, an empty value or an unknown name returns false and leaves both scale
        /// flags false.
        /// </summary>
        private bool IsScaleConnected()
        {
            bool isConnected = false;
            EvlaViaResourceRepository evlaViaResourceRepository = new EvlaViaResourceRepository();
            string deviceName = "";

            var scaleResource = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("Scale");
            if (scaleResource != null)
            {
                deviceName = scaleResource.ResourceValue;
            }

            if (!string.IsNullOrEmpty(deviceName))
            {
                if (deviceName == "Fairbanks Scale 21854")
                {
                    isHIDPortScale = true;
                    //For hid port scale
                    isConnected = IsHidScaleConnected(0x0B67, 0x555E);
                }
                else if (deviceName == "Mettler Toledo PS60")
                {
                    isHIDPortScale = true;
                    //For hid port scale
                    isConnected = IsHidScaleConnected(0x0EB8, 0xF000);    //convert int values to hex
                }
                else if (deviceName == "Serial Port Scale")
                {
                    isSerialPortScale = true;
                    SerialPortScale scaleHelper = new SerialPortScale();
                    isConnected = scaleHelper.IsConnected();
                }
            }

            return isConnected;
        }

        /// <summary>
        /// Takes the first HID device enumerated for the vendor/product pair. Returns true only
        /// when such a device exists and reports IsConnected.
        /// </summary>
        private bool IsHidScaleConnected(int vendorId, int productId)
        {
            HidLibrary.HidDevice deviceDetected = HidLibrary.HidDevices.Enumerate(vendorId, productId).FirstOrDefault();
            if (deviceDetected != null && deviceDetected.IsConnected == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the element with the given name inside the cell's DataTemplate and focuses it.
        /// Does nothing when the cell, its presenter or the named element cannot be found. For
        /// example, (0, 0, "txtWeight") focuses the weight box in the top row. GetCell may scroll
        /// the grid to bring a virtualized row into view.
        /// </summary>
        private void FocusSelectedControl(int rowIndex, int columnIndex, string controlName)
        {
            DataGridCell dgCell = GetCell(rowIndex, columnIndex);
            if (dgCell != null)
            {
                ContentPresenter cp = (ContentPresenter)dgCell.Content;
                if (cp != null)
                {
                    Control control = cp.ContentTemplate.FindName(controlName, cp) as Control;
                    if (control != null)
                    {
                        control.Focus();
                    }
                }
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Clears the totals, restores the blank rate grid, disables rating and swaps the parcel
        /// rows for the view model's InsertEmptyRecords placeholders, then makes sure one editable
        /// entry row exists.
        /// </summary>
        private void imgReset_MouseDown(object sender, MouseButtonEventArgs e)
        {
            txtNumberOfParcel.Text = txtTotalWeight.Text = "";

            // Detaching the old list first makes the grid drop its current rows before
            // LoadRateShopping assigns a new list.
            dgRateShopping.ItemsSource = null;
            LoadRateShopping();
            imgRateShipment.IsEnabled = false;
            model.RateShopPackageCollection.Clear();
            model.InsertEmptyRecords();

            //Insert at least new row to enable Rate button
            if (model.RateShopPackageCollection.Count(c => c.IsInputControlEnabled) == 0)
            {
                // InsertEmptyRecords can leave no input-enabled row, so one is added to keep the
                // Rate button usable.
                this.imgAdd_MouseDown_1(null, null);
            }
        }

        private void imgMinimize_MouseDown(object sender, MouseButtonEventArgs e)
        {
            txtDimensions.Focus();
            WindowState = WindowState.Minimized;
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Flags the shared request as cancelled and closes without setting DialogResult, so
            // the caller can tell an abort from a chosen service.
            shipRequest.IsCancelled = true;
            Close();
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void imgAdmin_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Puts one filled row into edit mode: every row is locked first, then only the clicked row
        /// is unlocked. Clicks on placeholder rows (IsEmptyRow) are ignored.
        /// </summary>
        private void imgEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            RateShopPackageModel model = ((Image)sender).DataContext as RateShopPackageModel;
            if (model.IsEmptyRow)
            {
                return;
            }

            foreach (var m in this.model.RateShopPackageCollection)
            {
                m.IsInputControlEnabled = false;
                m.IsEditDeleteEnabled = false;
            }

            model.IsInputControlEnabled = true;
            model.IsEditDeleteEnabled = true;

            // Re-renders the rows so that the enable flags just changed take effect in the cell
            // templates.
            dgParcels.Items.Refresh();

            // RowIndex is used as the grid position. UpdateParcel numbers filled rows from 1 while
            // the single entry row sits at position 0, so the two line up in that layout.
            FocusSelectedControl(model.RowIndex, 0, "txtWeight");
        }

        /// <summary>
        /// Removes the clicked row, then adds one locked placeholder when fewer than five rows
        /// remain. For example, with 5 rows, a delete leaves 4 and the placeholder brings the count
        /// back to 5. Totals are then recalculated and rating is re-enabled only if a
        /// non-placeholder row survives.
        /// </summary>
        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            RateShopPackageModel model = ((Image)sender).DataContext as RateShopPackageModel;

            this.model.RateShopPackageCollection.Remove(model);
            if (this.model.RateShopPackageCollection.Count < 5)
            {
                LogHelper.LogMessage("model.RateShopPackageCollection.Count < 5", "", "imgDelete_MouseDown");
                this.model.RateShopPackageCollection.Add(
                    new RateShopPackageModel
                    {
                        Weight = "",
                        Quantity = "",
                        IsInputControlEnabled = false,
                        IsEditDeleteEnabled = false,
                        IsEmptyRow = true
                    });
            }

            LogHelper.LogMessage($"IsInputControlEnabled.Count: {this.model.RateShopPackageCollection.Count(x => x.IsInputControlEnabled)}", "", "imgDelete_MouseDown");

            CalculateTotal();

            imgRateShipment.IsEnabled = false;
            // Placeholder rows alone cannot be rated, so the Rate button stays disabled unless
            // some row is not flagged IsEmptyRow.
            if (this.model.RateShopPackageCollection.FirstOrDefault(p => p.IsEmptyRow == false) != null)
            {
                imgRateShipment.IsEnabled = true;
            }
        }

        /// <summary>
        /// Sums over rows not flagged IsEmptyRow whose quantity is filled and whose weight parses
        /// to a number above zero. Count adds the quantity; weight adds weight times quantity. For
        /// example, rows (2.5, qty 2) and (4, qty 1) give 3 parcels and a total weight of 9. Rows
        /// with a blank, zero or non-numeric weight are skipped.
        /// </summary>
        protected void CalculateTotal()
        {
            if (model.RateShopPackageCollection == null)
            {
                return;
            }

            int totParcels = 0;
            double totWeight = 0;
            // Iterates over a snapshot (ToList) of the non-placeholder rows.
            foreach (var p in model.RateShopPackageCollection.Where(p => p.IsEmptyRow == false).ToList())
            {
                if (!string.IsNullOrWhiteSpace(p.Quantity) && !string.IsNullOrWhiteSpace(p.Weight) && double.TryParse(p.Weight, out double weight) && weight > 0)
                {
                    totParcels += Convert.ToInt32(p.Quantity);
                    totWeight += (weight * Convert.ToInt32(p.Quantity));
                }
            }

            txtNumberOfParcel.Text = totParcels.ToString();
            txtTotalWeight.Text = totWeight.ToString();
        }

        /// <summary>
        /// Inserts a new editable entry row at the top, still flagged IsEmptyRow until a weight is
        /// typed. If any locked placeholder exists, the bottom-most empty row is then removed, so
        /// the grid height stays the same.
        /// </summary>
        private void imgAdd_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            model.RateShopPackageCollection.Insert(0, new RateShopPackageModel
            {
                Weight = "",
                Quantity = "1",
                IsInputControlEnabled = true,
                IsEditDeleteEnabled = true,
                IsEmptyRow = true,
            });

            //remove one empty row
            if (model.RateShopPackageCollection.Count(p => p.IsEmptyRow && !p.IsInputControlEnabled) != 0)
            {
                // LastOrDefault returns the bottom-most empty row. The new entry row is at
                // position 0, so this is normally one of the locked placeholders appended at the
                // bottom.
                model.RateShopPackageCollection.Remove(model.RateShopPackageCollection.LastOrDefault(p => p.IsEmptyRow));
            }

            SetActiveRowDefaultValues();

            // Rating is enabled even though the new row is blank. The weight checks in
            // RateShipment catch a blank row when rating starts.
            imgRateShipment.IsEnabled = true;
            FocusSelectedControl(0, 0, "txtWeight");
        }

        /// <summary>
        /// Points the shared RateShopActiveRow tracker at the top-left cell (row 0, weight column),
        /// clears the manual-weight flag and copies the checkbox. IsChecked.Value requires the
        /// checkbox to be checked or unchecked, never indeterminate.
        /// </summary>
        private void SetActiveRowDefaultValues()
        {
            RateShopActiveRow.IsManualWeight = false;
            RateShopActiveRow.WeightFromScale = chkWeightFromScale.IsChecked.Value;
            RateShopActiveRow.ColumnIndex = 0;
            RateShopActiveRow.RowIndex = 0;
        }

        /// <summary>
        /// Commits a row. Requires a weight; locks the row and defaults its quantity to "1" when
        /// blank or "0". If the row was the entry row, it becomes a filled row, a new entry row is
        /// inserted on top, and one surplus empty row is dropped from the bottom. Otherwise (an
        /// edit), all filled rows are locked and row 0 is made editable again. Filled rows are then
        /// renumbered, totals recalculated and the caret returned to the top weight box.
        /// </summary>
        private void UpdateParcel(RateShopPackageModel rateShopPackageModel)
        {
            if (!IsValidate(rateShopPackageModel))
            {
                return;
            }

            //Disable input control
            rateShopPackageModel.IsInputControlEnabled = false;
            rateShopPackageModel.IsEditDeleteEnabled = true;

            // A quantity of "0" would add no parcels when rows are expanded by quantity, so it is
            // treated as 1.
            if (string.IsNullOrEmpty(rateShopPackageModel.Quantity) || rateShopPackageModel.Quantity == "0")
            {
                rateShopPackageModel.Quantity = "1";
            }

            if (rateShopPackageModel.IsEmptyRow)
            {
                rateShopPackageModel.IsEmptyRow = false;
                //insert new empty row
                this.model.RateShopPackageCollection.Insert(0, new RateShopPackageModel
                {
                    Weight = "",
                    Quantity = "1",
                    IsInputControlEnabled = true,
                    IsEditDeleteEnabled = true,
                    IsEmptyRow = true
                });

                //remove one empty row
                if (this.model.RateShopPackageCollection.Count(p => p.IsEmptyRow) > 1)
                {
                    // With the new entry row and any placeholders present, more than one empty row
                    // means one can be dropped; the bottom-most one goes, keeping the row count
                    // unchanged.
                    if (this.model.RateShopPackageCollection.LastOrDefault(p => p.IsEmptyRow) != null)
                    {
                        this.model.RateShopPackageCollection.Remove(this.model.RateShopPackageCollection.LastOrDefault(p => p.IsEmptyRow));
                    }
                }
            }
            else //Edit functionality
            {
                // Works over a snapshot of the filled rows. Placeholder rows keep their own flags.
                foreach (var m in this.model.RateShopPackageCollection.Where(p => p.IsEmptyRow == false).ToList())
                {
                    m.IsInputControlEnabled = false;
                    m.IsEditDeleteEnabled = true;
                }

                //Enable input control for current row
                this.model.RateShopPackageCollection[0].IsInputControlEnabled = true;
                this.model.RateShopPackageCollection[0].IsEditDeleteEnabled = false;
            }

            //reset row index
            int index = 1;
            // Numbers filled rows from 1 in list order. For example, [entry row, A, B] gives
            // A.RowIndex 1 and B.RowIndex 2; placeholders keep their existing index.
            foreach (var model in this.model.RateShopPackageCollection.Where(p => p.IsEmptyRow == false).ToList())
            {
                model.RowIndex = index++;
            }

            CalculateTotal();

            FocusSelectedControl(0, 0, "txtWeight");
        }

        /// <summary>
        /// Checks only that a weight was entered. Numeric and greater-than-zero checks happen
        /// later, when rows are turned into parcels.
        /// </summary>
        private bool IsValidate(RateShopPackageModel rateShopPackageModel)
        {
            if (string.IsNullOrWhiteSpace(rateShopPackageModel.Weight))
            {
                EvlaViaMessageBox.Show("Please enter Weight", "Add Parcel", MessageBoxButton.OK, MessageBoxImage.Error);
                FocusSelectedControl(0, 0, "txtWeight");
                return false;
            }

            return true;
        }

        private void TextBoxInteger_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled in PreviewTextInput stops the character before it reaches
            // the TextBox, so only text accepted by Utils.IsIntegerTextAllowed is typed.
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        private void TextBoxDecimal_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Same filter as the integer handler, but using Utils.IsTextAllowed for decimal input.
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }

        #endregion Events

        /// <summary>
        /// Returns the DataGridCell at a row and column position, or null when the row container
        /// cannot be produced. If the row's cells are not yet built because of virtualization, the
        /// row is scrolled into view and the lookup is retried.
        /// </summary>
        public DataGridCell GetCell(int row, int column)
        {
            DataGridRow rowContainer = GetRow(row);

            if (rowContainer != null)
            {
                //try to get the cell but it may possibly be virtualized
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                if (presenter == null)
                {
                    //now try to bring into view and retreive the cell
                    dgParcels.ScrollIntoView(rowContainer, dgParcels.Columns[column]);
                    presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                }

                // The presenter's own generator maps the column position to its realized
                // DataGridCell.
                DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);

                return cell;
            }

            return null;
        }

        /// <summary>
        /// Looks up the row container. If the row is virtualized and has no container, the layout
        /// is updated, the item is scrolled into view and the lookup is retried once; the result
        /// can still be null.
        /// </summary>
        public DataGridRow GetRow(int index)
        {
            DataGridRow row = (DataGridRow)dgParcels.ItemContainerGenerator.ContainerFromIndex(index);

            if (row == null)
            {
                dgParcels.UpdateLayout();
                dgParcels.ScrollIntoView(dgParcels.Items[index]);
                row = (DataGridRow)dgParcels.ItemContainerGenerator.ContainerFromIndex(index);
            }

            return row;
        }

        /// <summary>
        /// Depth-first search of the visual tree. It returns the first descendant of type T,
        /// checking each child before that child's subtree, or null when none exists.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Keyboard handling in the parcel grid, in order: Return advances the active row when a
        /// scale is configured, otherwise sends focus to txtDimensions; F10 passes through; arrows
        /// and Tab move focus between the cell template controls and refresh the totals.
        /// </summary>
        private void dgParcels_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // With a scale configured, Return only advances the RateShopActiveRow tracker
                // through MoveToNextRow and leaves keyboard focus where it is.
                if (isSerialPortScale || isHIDPortScale)
                {
                    MoveToNextRow();
                    return;
                }
            }

            if (e.Key == Key.Return)
            {
                // Without a scale, Return moves focus to txtDimensions, where dash-separated
                // weight/dimension text is collected.
                txtDimensions.Focus();
                return;
            }

            // F10 arrives as a system key and is left unhandled here so Window_PreviewKeyDown can
            // start rating or shipping.
            if (e.SystemKey == Key.F10)
            {
                return;
            }

            // Navigation needs a current cell and a current item; without them the key gets
            // default handling.
            if (dgParcels.CurrentCell.Column == null || dgParcels.CurrentItem == null) return;
            int row = dgParcels.ItemContainerGenerator.IndexFromContainer(dgParcels.ItemContainerGenerator.ContainerFromItem(dgParcels.CurrentItem));
            // DisplayIndex follows on-screen column order, so the positions below mean 0 weight, 1
            // length, 2 width, 3 height, 4 package type, 5 quantity, 6 delete.
            int col = dgParcels.CurrentCell.Column.DisplayIndex;
            // A detached Control stands in until a template control is found; focusing it has no
            // visible effect when no column branch below matches.
            Control control = new Control();

            if (col == 7 && (e.Key == Key.Return))
            {
                UpdateParcel(model.RateShopPackageCollection[row]);
                e.Handled = true;

                imgRateShipment.IsEnabled = false;
                if (model.RateShopPackageCollection.FirstOrDefault(p => p.IsEmptyRow == false) != null)
                {
                    imgRateShipment.IsEnabled = true;
                }
            }

            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Right || e.Key == Key.Left || e.Key == Key.Tab || e.Key == Key.Return)
            {
                ContentPresenter cntpresenter = (ContentPresenter)GetCell(row, col).Content;

                // Down moves one row lower but stops at the last row.
                if ((e.Key == Key.Return || e.Key == Key.Down) && row < dgParcels.Items.Count - 1)
                {
                    row++;
                }
                else if (e.Key == Key.Up && row > 0)
                {
                    row--;
                }
                else if (e.Key == Key.Right || e.Key == Key.Tab)
                {
                    // Shift+Tab steps left. At column 0 of a lower row it wraps to the previous
                    // row and then also steps left, so (row 2, col 0) ends at (row 1, col 2). At
                    // (row 0, col 0) it stays put.
                    if ((e.Key == Key.Tab) && ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift))
                    {
                        if ((col == 0) && (row > 0)) //Move to previous row
                        {
                            row--;
                            col = 3; //Move to Height
                        }

                        if (col != 0)
                        {
                            col--;
                        }
                    }
                    else
                    {
                        // Right and plain Tab step one column right without wrapping to the next
                        // row.
                        col++;
                    }
                }
                else if (e.Key == Key.Left)
                {
                    if (col == 0)
                    {
                        // Left at the first column returns without marking the key handled, so the
                        // grid's default handling applies.
                        return;
                    }

                    col--;
                }

                // Single selection mode makes selecting the target row deselect the others.
                // Extended mode is restored after focusing.
                dgParcels.SelectionMode = DataGridSelectionMode.Single;
                GetRow(row).IsSelected = true;

                cntpresenter = (ContentPresenter)GetCell(row, col).Content;

                if (col == 0) //Weight
                {
                    control = cntpresenter.ContentTemplate.FindName("txtWeight", cntpresenter) as Control;
                }
                else if (col == 1) //Length
                {
                    control = cntpresenter.ContentTemplate.FindName("txtLength", cntpresenter) as Control;
                }
                else if (col == 2) //Width
                {
                    control = cntpresenter.ContentTemplate.FindName("txtWidth", cntpresenter) as Control;
                }
                else if (col == 3) //Height
                {
                    control = cntpresenter.ContentTemplate.FindName("txtHeight", cntpresenter) as Control;
                }
                else if (col == 4) //Package Type
                {
                    control = cntpresenter.ContentTemplate.FindName("cbPackageType", cntpresenter) as Control;
                }
                else if (col == 5)
                {
                    control = cntpresenter.ContentTemplate.FindName("txtQty", cntpresenter) as Control;
                }
                else if (col == 6)
                {
                    ((Image)cntpresenter.ContentTemplate.FindName("imgDelete", cntpresenter)).Focus();
                    this.dgParcels.SelectionMode = DataGridSelectionMode.Extended;
                    e.Handled = true;
                    return;
                }

                control.Focus();

                this.dgParcels.SelectionMode = DataGridSelectionMode.Extended;
                e.Handled = true;

                // Leaving a cell by keyboard can change weight or quantity, so totals are
                // refreshed.
                CalculateTotal();
            }
        }

        /// <summary>
        /// Advances only the RateShopActiveRow tracker, and only when the active column is the
        /// weight column (0) and a further input-enabled row exists. For example, with 3 enabled
        /// rows, RowIndex 1 becomes 2, and 2 stays 2.
        /// </summary>
        private void MoveToNextRow()
        {
            int rowIndex = RateShopActiveRow.RowIndex;
            int columnIndex = RateShopActiveRow.ColumnIndex;

            var enabledInputControlCount = model.RateShopPackageCollection.Count(r => r.IsInputControlEnabled == true);

            if (columnIndex == 0)
            {
                if (rowIndex < (enabledInputControlCount - 1))
                {
                    RateShopActiveRow.RowIndex++;
                }
            }
        }

        /// <summary>
        /// Starts rating on a BackgroundWorker so carrier calls do not freeze the window. The
        /// loading adorner is shown and the rate grid disabled until RunWorkerCompleted, which runs
        /// back on the UI thread because the worker was started from it.
        /// </summary>
        private void imgRateShipment_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LogHelper.LogMessage("Rate Shipment button is clicked.", "", "imgRateShipment_MouseDown");

            // Totals are refreshed on the UI thread before the worker reads the rows.
            CalculateTotal();

            BackgroundWorker bwRateShipment = new BackgroundWorker();

            bwRateShipment.DoWork += (o, ea) =>
            {
                try
                {
                    this.RateShipment();
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), "", "imgRateShipment_MouseDown");
                    // Message boxes must run on the UI thread, so the error is marshalled through
                    // the Dispatcher.
                    this.Dispatcher.Invoke(() => EvlaViaMessageBox.Show(ex.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error));
                }
            };

            bwRateShipment.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                dgRateShopping.IsEnabled = true;
            };

            // The adorner and disabled state are set before RunWorkerAsync so they are in place
            // before the background work begins.
            loadingControl.IsAdornerVisible = true;
            this.dgRateShopping.IsEnabled = false;

            bwRateShipment.RunWorkerAsync();

            LogHelper.LogMessage("Rate shipment thread is started.", "", "imgRateShipment_MouseDown");
        }

        /// <summary>
        /// Runs on the worker thread. It rebuilds shipRequest.Parcels from the input-enabled rows,
        /// registers a rate provider for each enabled carrier, then collects, filters, adjusts and
        /// sorts the rates before handing them to the rate grid through the Dispatcher. Any
        /// validation failure shows a message, focuses the offending row and stops; parcels from
        /// rows expanded before the failing row stay in the list.
        /// </summary>
        private void RateShipment()
        {
            var rateCount = model.RateShopPackageCollection.Count(p => p.IsInputControlEnabled == true);
            LogHelper.LogMessage("Rate Shipment function is called. Total Rate rows=" + rateCount.ToString(), "", "RateShipment");

            // Clears the shared parcel list in place, so the request keeps the same list instance.
            shipRequest.Parcels.RemoveRange(0, shipRequest.Parcels.Count);
            int row = 0;
            // row counts only the rows already processed, so it gives the position used to focus
            // the failing row.
            foreach (var r in model.RateShopPackageCollection.Where(p => p.IsInputControlEnabled == true).ToList())
            {
                if (string.IsNullOrWhiteSpace(r.Weight))
                {
                    this.Dispatcher.Invoke(
                        () =>
                        {
                            EvlaViaMessageBox.Show("Please enter Weight", "Add Parcel", MessageBoxButton.OK, MessageBoxImage.Error);
                            FocusSelectedControl(row, 0, "txtWeight");
                        });

                    return;
                }

                // A non-numeric weight leaves dWeight at 0 and is reported as "greater than 0".
                double.TryParse(r.Weight, out double dWeight);
                if (dWeight == 0)
                {
                    this.Dispatcher.Invoke(
                        () =>
                        {
                            EvlaViaMessageBox.Show("Weight should be greater than 0", "Add Parcel", MessageBoxButton.OK, MessageBoxImage.Error);
                            FocusSelectedControl(row, 0, "txtWeight");
                        });

                    return;
                }

                if (string.IsNullOrWhiteSpace(r.Quantity))
                {
                    this.Dispatcher.Invoke(() => { EvlaViaMessageBox.Show("Please enter Qty", "Add Parcel", MessageBoxButton.OK, MessageBoxImage.Error); FocusSelectedControl(row, 0, "txtQty"); });
                    return;
                }

                // Dimensions are all-or-nothing: if any of length, width or height is entered, all
                // three must be filled.
                if ((!string.IsNullOrWhiteSpace(r.Length) || !string.IsNullOrWhiteSpace(r.Width) || !string.IsNullOrWhiteSpace(r.Height)))
                {
                    if (string.IsNullOrWhiteSpace(r.Length) || string.IsNullOrWhiteSpace(r.Width) || string.IsNullOrWhiteSpace(r.Height))
                    {
                        this.Dispatcher.Invoke(() => { EvlaViaMessageBox.Show("Please enter dimensions", "Add Parcel", MessageBoxButton.OK, MessageBoxImage.Error); FocusSelectedControl(row, 0, "txtQty"); });
                        return;
                    }
                }

                //Add parcels as per quantity
                for (int i = 0; i < int.Parse(r.Quantity); i++)
                {
                    var p = new Parcel();
                    p.ParActualWeight = Convert.ToDouble(r.Weight);
                    p.Length = 0;
                    p.Width = 0;
                    p.Height = 0;

                    if (!string.IsNullOrWhiteSpace(r.Length))
                    {
                        p.Length = Convert.ToInt32(r.Length);
                    }

                    if (!string.IsNullOrWhiteSpace(r.Width))
                    {
                        p.Width = Convert.ToInt32(r.Width);
                    }

                    if (!string.IsNullOrWhiteSpace(r.Height))
                    {
                        p.Height = Convert.ToInt32(r.Height);
                    }

                    shipRequest.Parcels.Add(p);
                }

                row++;
            }

            // Counts expanded parcels, not grid rows. For example, rows with qty 2 and qty 1 give
            // 3.
            shipRequest.ShipmentInformation.NumberOfParcels = shipRequest.Parcels.Count;

            LogHelper.LogMessage("Nunber of Parcels =" + shipRequest.Parcels.Count.ToString(), "", "RateShipment");

            // Evaluates the configured residential formula against the request. The flag is
            // applied to ShipTo just before rates are requested.
            bool isResidential = FormulaHelper.GetBooleanResult(Config.ERP.OrderOptions.OrderProcessing.RateShop.ResidentialDeliveryIf, shipRequest);
            string rateType = Config.ERP.OrderOptions.OrderProcessing.RateShop.RateType;

            // Collects one provider per enabled carrier. GetRatesNew then queries them together
            // and returns one response per provider.
            EvlaVia.CarrierApi.RateManager rateManager = new RateManager();

            //UPS
            if (Config.SystemSetup.CarrierOptions.UPS.IsEnabled)
            {
                ServiceResponse response = OAuthCarrierHelper.GetAccessToken();
                // A token failure for this carrier aborts the whole rating; no other carrier is
                // queried.
                if (!response.IsSucceeded)
                {
                    this.Dispatcher.Invoke(() => EvlaViaMessageBox.Show(response.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error));
                    return;
                }

                string token = (response.Message as EvlaVia.Common.Models.UPS.API.OAuthResponse).access_token;

                string upsAccountNumber = CarrierUtility.GetAccountNumber(EvlaVia.Common.Enums.Carriers.UPS);

                // If the configured mode text does not parse, mode keeps the enum's default value.
                Enum.TryParse(Config.SystemSetup.CarrierOptions.UPS.Mode, out Mode mode);

                rateManager.ApiProviders.Add(new UpsRateManager(token, upsAccountNumber, mode));
            }

            //FedEx
            if (Config.SystemSetup.CarrierOptions.FedEx.IsEnabled)
            {
                string fedexAccountNumber = Config.SystemSetup.CarrierOptions.FedEx.ApiKey;
                string fedexPassword = Config.SystemSetup.CarrierOptions.FedEx.Password;
                string fedexKey = CarrierUtility.GetAccountNumber(EvlaVia.Common.Enums.Carriers.FedEx);
                Enum.TryParse(Config.SystemSetup.CarrierOptions.FedEx.Mode, out Mode mode);

                string accessToken = CarrierUtility.GetFedexApiAccessToken(fedexAccountNumber, fedexPassword, mode);

                List<InternationalGoodsModel> internationalGoodsModel = null;
                // International goods are copied into provider models only for international
                // shipments; otherwise null is passed.
                if (shipRequest.IsInternational)
                {
                    internationalGoodsModel = new List<InternationalGoodsModel>();
                    foreach (var internationalGood in shipRequest.InternationalGoods)
                    {
                        InternationalGoodsModel igoodsModel = new InternationalGoodsModel();
                        igoodsModel.DescOfGood = internationalGood.DescOfGood;
                        igoodsModel.InvoiceCN22Units = internationalGood.InvoiceCN22Units;
                        igoodsModel.InvoiceCN22UOM = internationalGood.InvoiceCN22UOM;
                        igoodsModel.InvoiceNetWeight = internationalGood.InvoiceNetWeight;
                        igoodsModel.EEICOLBSorKgs = internationalGood.EEICOLBSorKgs;
                        internationalGoodsModel.Add(igoodsModel);
                    }
                }
                rateManager.ApiProviders.Add(new FedexApiManager(fedexKey, accessToken, mode, internationalGoodsModel));
            }

            //USPS
            if (Config.SystemSetup.CarrierOptions.USPS.IsEnabled)
            {
                string userId = Config.SystemSetup.CarrierOptions.USPS.UserId;
                string password = Config.SystemSetup.CarrierOptions.USPS.Password;
                Enum.TryParse(Config.SystemSetup.CarrierOptions.USPS.Mode, out Mode mode);

                string accessToken = CarrierUtility.GetUspsApiAccessToken(userId, password, mode);

                rateManager.ApiProviders.Add(new UspsApiManager(accessToken, mode));
            }

            //Endicia
            if (Config.SystemSetup.CarrierOptions.Endicia.IsEnabled)
            {
                var serviceResponse = EndiciaTokenManager.GetAccessToken(shipRequest);
                // An Endicia token failure is reported, but rating continues with the other
                // carriers.
                if (serviceResponse.IsSucceeded)
                {
                    EndiciaAccessToken token = (EndiciaAccessToken)serviceResponse.Message;
                    rateManager.ApiProviders.Add(new EndiciaApiManager(token.AccessToken, token.Mode));
                }
                else
                {
                    EvlaViaMessageBox.Show(serviceResponse.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            LogHelper.LogMessage("Getting rates from Carrier API", "", "RateShipment");

            //Rate Shipment
            shipRequest.ShipTo.IsResidential = isResidential;
            var rateResponses = rateManager.GetRatesNew(shipRequest.ShipFrom, shipRequest.ShipTo, shipRequest.Parcels, null);

            List<CarrierApiRateShopModel> lstRates = new List<CarrierApiRateShopModel>();

            // Successful responses are flattened into one list. A failed carrier is reported on
            // its own and does not stop the others.
            foreach (var rateResponse in rateResponses)
            {
                if (rateResponse.IsSuccess)
                {
                    List<CarrierApiRateShopModel> result = new List<CarrierApiRateShopModel>();

                    foreach (var item in rateResponse.Rates)
                    {
                        string serviceCode = item.ServiceCode;
                        // Numeric service codes for this carrier are normalised through an int
                        // round trip, so "03" becomes "3" before filtering and selection.
                        if (item.Carrier == EvlaVia.Common.Enums.Carriers.FedEx.ToString() && int.TryParse(serviceCode, out int code))
                        {
                            serviceCode = code.ToString();
                        }

                        result.Add(new CarrierApiRateShopModel()
                        {
                            Carrier = item.Carrier,
                            DeliveryDate = item.DeliveryDate,
                            DeliveryTime = item.DeliveryTime,
                            Guaranteed = item.Guaranteed,
                            IsShipEnabled = item.IsShipEnabled,
                            NegotiatedRate = item.NegotiatedRate,
                            NumberOfDays = item.NumberOfDays,
                            Rate = item.Rate,
                            RateZone = item.RateZone,
                            ResidentialDelivery = item.ResidentialDelivery,
                            SaturdayDelivery = item.SaturdayDelivery,
                            Service = item.Service,
                            ServiceCode = serviceCode,
                            RateStyle = item.RateStyle
                        });
                    }
                    lstRates.AddRange(result);
                }
                else
                {
                    string mesg = "Exception loading in " + rateResponse.Carrier + " API." + Environment.NewLine + rateResponse.Message + Environment.NewLine + rateResponse.Exception;
                    this.Dispatcher.Invoke(() => EvlaViaMessageBox.Show(mesg, "Error", MessageBoxButton.OK, MessageBoxImage.Error));
                }
            }

            if (excludeServices != null)
            {
                FilterServices(ref lstRates);
            }

            //Exclude Saturday delivery rates
            lstRates = lstRates.Where(x => !x.SaturdayDelivery).ToList();

            // When nothing survives filtering, a warning is shown and the rate grid keeps its
            // previous contents.
            if (lstRates.Count == 0)
            {
                this.Dispatcher.Invoke(() => EvlaViaMessageBox.Show("No service found.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning));
                return;
            }

            // With the negotiated rate type configured, each rate carrying a negotiated value
            // shows that value in Rate.
            if (rateType == ApiRateType.Negotiated.ToString())
            {
                foreach (var lstRate in lstRates)
                {
                    if (lstRate.NegotiatedRate != null)
                    {
                        lstRate.Rate = lstRate.NegotiatedRate;
                    }
                }
            }

            //Sort rates
            lstRates = lstRates.OrderBy(s => double.Parse(s.Rate)).ToList();

            //Enable Ship button for rate shopping
            foreach (var lstRate in lstRates)
            {
                // Every real rate becomes shippable regardless of what the provider returned.
                lstRate.IsShipEnabled = true;
            }

            //if count of rates less than 8 then add blank records for blank UI
            int c = lstRates.Count;
            // Pads to eight rows for a steady layout. For example, 3 rates get 5 blank rows, which
            // stay non-shippable.
            if (c < 8)
            {
                for (int i = 1; i <= (8 - c); i++)
                {
                    lstRates.Add(new CarrierApiRateShopModel { Carrier = "", IsShipEnabled = false });
                }
            }

            // ItemsSource is a UI property, so it is assigned on the UI thread.
            this.Dispatcher.Invoke(() => dgRateShopping.ItemsSource = lstRates);
        }

        /// <summary>
        /// Replaces the grid's built-in sort. The direction flips from the column's current state,
        /// and any state other than Ascending sorts ascending. Blank padding rows (IsShipEnabled
        /// false) are removed first and re-added afterwards, so they stay at the bottom. Rate sorts
        /// numerically; other columns sort through a System.Linq.Dynamic.Core string such as
        /// "Carrier asc".
        /// </summary>
        private void dgRateShopping_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the DataGrid from applying its own sort on top of
            // this one.
            e.Handled = true;

            string fieldName = e.Column.SortMemberPath;
            ListSortDirection direction = (e.Column.SortDirection != ListSortDirection.Ascending)
                                    ? ListSortDirection.Ascending
                                    : ListSortDirection.Descending;

            //Sort list by field name
            var lstRate = (sender as DataGrid).ItemsSource as List<CarrierApiRateShopModel>;

            //exclude non-ship enable rates from the bottom list
            lstRate = lstRate.Where(p => p.IsShipEnabled == true).ToList();

            if (direction == ListSortDirection.Ascending)
            {
                if (fieldName == "Rate")
                {
                    lstRate = lstRate.OrderBy(s => double.Parse(s.Rate)).ToList();
                }
                else
                {
                    lstRate = lstRate.AsQueryable().OrderBy(fieldName + " asc").ToList();
                }
            }
            else
            {
                if (fieldName == "Rate")
                {
                    lstRate = lstRate.AsQueryable().OrderByDescending(s => double.Parse(s.Rate)).ToList();
                }
                else
                {
                    lstRate = lstRate.AsQueryable().OrderBy(fieldName + " desc").ToList();
                }
            }

            // Detaching first makes the grid rebuild from the re-sorted list.
            dgRateShopping.ItemsSource = null;

            //if count of rates less than 5 then add blank records for blank UI
            int c = lstRate.Count;
            // Pads to five rows after a sort. For example, 3 rates get 2 blank rows.
            if (c < 5)
            {
                for (int i = 1; i <= (5 - c); i++)
                {
                    lstRate.Add(new CarrierApiRateShopModel { Carrier = "", IsShipEnabled = false });
                }
            }

            dgRateShopping.ItemsSource = lstRate;

            // Recording the direction lets the next click on the same header reverse it.
            e.Column.SortDirection = direction;
        }

        /// <summary>
        /// Applies the exclusion list in three passes. An entry with ServiceCode "ALL" (any case)
        /// removes every rate of that carrier. An entry with no ServiceName removes rates matching
        /// both carrier and code. An entry with a ServiceName also requires the rate's Service text
        /// to contain that name. The list is passed by ref so the caller's variable receives the
        /// filtered copy.
        /// </summary>
        private void FilterServices(ref List<CarrierApiRateShopModel> lstRates)
        {
            var carriers = this.excludeServices.Where(x => x.ServiceCode.ToUpper() == "ALL").ToList();
            lstRates = lstRates.Where(r => carriers.Any(x => x.CarrierName == r.Carrier) == false).ToList();

            //compare by Service code
            var servicesByCode = this.excludeServices.Where(x => string.IsNullOrEmpty(x.ServiceName)).ToList();
            lstRates = lstRates.Where(r => servicesByCode.Any(x => x.CarrierName == r.Carrier && x.ServiceCode == r.ServiceCode) == false).ToList();

            //compare by Service code and Service name
            var servicesByName = this.excludeServices.Where(x => !string.IsNullOrEmpty(x.ServiceName)).ToList();
            lstRates = lstRates.Where(r => servicesByName.Any(x => x.CarrierName == r.Carrier && x.ServiceCode == r.ServiceCode && r.Service.Contains(x.ServiceName)) == false).ToList();
        }

        /// <summary>
        /// Hands the clicked rate and the request to CarrierServiceTransformer. Its result becomes
        /// DialogResult, and assigning DialogResult closes a window opened with ShowDialog.
        /// </summary>
        private void imgShip_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var model = ((Image)sender).DataContext as CarrierApiRateShopModel;
            CarrierServiceTransformer carrierServiceTransformer = new CarrierServiceTransformer();
            DialogResult = carrierServiceTransformer.SetCarrierService(shipRequest, model);
        }

        /// <summary>
        /// Swaps rate display by carrier group. Clicking a row whose carrier matches
        /// ApiCarriers.UPS shows the rate for that carrier's rows and the show control for all
        /// other rows; clicking any other carrier's row does the reverse. Blank padding rows are
        /// skipped only in the first branch.
        /// </summary>
        private void imgShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var model = ((Image)sender).DataContext as CarrierApiRateShopModel;
            var lstRate = dgRateShopping.ItemsSource as List<CarrierApiRateShopModel>;

            if (model.Carrier == ApiCarriers.UPS.ToString())
            {
                foreach (var m in lstRate)
                {
                    if (m.Carrier == string.Empty)
                    {
                        continue;
                    }

                    if (m.Carrier == ApiCarriers.UPS.ToString())
                    {
                        m.VisibilityRate = Visibility.Visible;
                        m.VisibilityShow = Visibility.Collapsed;
                        m.IsRateShow = false;
                    }
                    else
                    {
                        m.VisibilityRate = Visibility.Collapsed;
                        m.VisibilityShow = Visibility.Visible;
                        m.IsRateShow = true;
                    }
                }
            }
            else
            {
                foreach (var m in lstRate)
                {
                    if (m.Carrier == ApiCarriers.UPS.ToString())
                    {
                        m.VisibilityRate = Visibility.Collapsed;
                        m.VisibilityShow = Visibility.Visible;
                        m.IsRateShow = true;
                    }
                    else
                    {
                        m.VisibilityRate = Visibility.Visible;
                        m.VisibilityShow = Visibility.Collapsed;
                        m.IsRateShow = false;
                    }
                }
            }

            // Resetting ItemsSource to null and back to the same list forces the grid to re-read
            // the changed row properties.
            dgRateShopping.ItemsSource = null;
            dgRateShopping.ItemsSource = lstRate;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }

        private void txtWeight_LostFocus(object sender, RoutedEventArgs e)
        {
            // Refreshes totals after the weight edit.
            CalculateTotal();
        }

        /// <summary>
        /// Once a weight is typed, the row stops counting as empty, so CalculateTotal includes it
        /// and delete/add treat it as data.
        /// </summary>
        private void txtWeight_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            var model = ((TextBox)sender).DataContext as RateShopPackageModel;
            if (model != null && !string.IsNullOrWhiteSpace(model.Weight))
            {
                model.IsEmptyRow = false;
            }
        }

        /// <summary>
        /// F2 to F9, F11 and F12 (F10 is left for rate/ship) look up a package type stored under
        /// that key name, such as "F3". When one is found, its length, width and height are copied
        /// into the current row, the edit is committed and the caret jumps to the quantity column
        /// (5). Lookup or row errors are logged and shown instead of escaping the handler.
        /// </summary>
        private void txtWeight_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //function key used to load pre-defined dimensions
                if (e.Key == Key.F2 || e.Key == Key.F3 || e.Key == Key.F4 || e.Key == Key.F5 || e.Key == Key.F6 || e.Key == Key.F7 || e.Key == Key.F8 || e.Key == Key.F9 || e.Key == Key.F11 || e.Key == Key.F12)
                {
                    var packageType = new RateShopPackageTypeRepository().GetByShortcutKey(e.Key.ToString());
                    if (packageType != null)
                    {
                        int rowIndex = dgParcels.ItemContainerGenerator.IndexFromContainer(dgParcels.ItemContainerGenerator.ContainerFromItem(dgParcels.CurrentItem));
                        model.RateShopPackageCollection[rowIndex].Length = packageType.Length;
                        model.RateShopPackageCollection[rowIndex].Width = packageType.Width;
                        model.RateShopPackageCollection[rowIndex].Height = packageType.Height;
                        this.dgParcels.CommitEdit();

                        FocusSelectedControl(rowIndex, 5, "txtQty");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "txtWeight_KeyDown");
                EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void txtWeight_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any typed character marks the weight as manual in the shared tracker, even when the
            // filter below rejects it.
            RateShopActiveRow.IsManualWeight = true;
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }

        /// <summary>
        /// Copies the selected package type's dimensions into the row. A null selection leaves the
        /// row unchanged.
        /// </summary>
        private void cbPackageType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var model = ((ComboBox)sender).DataContext as RateShopPackageModel;
            var packageType = ((ComboBox)sender).SelectedItem as RateShopPackageType;

            if (packageType != null)
            {
                model.Width = packageType.Width;
                model.Height = packageType.Height;
                model.Length = packageType.Length;
            }
        }

        private void txtQty_LostFocus(object sender, RoutedEventArgs e)
        {
            // Refreshes totals after the quantity edit.
            CalculateTotal();
        }

        /// <summary>
        /// Tag holds the toggle state ("Show" or "Hide") and the button image is swapped to match.
        /// On "Show", rows whose carrier matches ApiCarriers.UPS display their rate and other rows
        /// their show control; on "Hide" it is the reverse. Unlike imgShow_MouseDown, IsRateShow is
        /// not changed.
        /// </summary>
        private void imgShowHideUPSRates_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var lstRate = dgRateShopping.ItemsSource as List<CarrierApiRateShopModel>;
            if (imgShowHideUPSRates.Tag.ToString() == "Show")
            {
                imgShowHideUPSRates.Tag = "Hide";
                imgShowHideUPSRates.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/evlavia-rateshopping-hide-ups-rates-button.png"));

                foreach (var m in lstRate)
                {
                    if (m.Carrier == string.Empty)
                    {
                        continue;
                    }

                    if (m.Carrier == ApiCarriers.UPS.ToString())
                    {
                        m.VisibilityRate = Visibility.Visible;
                        m.VisibilityShow = Visibility.Collapsed;
                    }
                    else
                    {
                        m.VisibilityRate = Visibility.Collapsed;
                        m.VisibilityShow = Visibility.Visible;
                    }
                }
            }
            else
            {
                imgShowHideUPSRates.Tag = "Show";
                imgShowHideUPSRates.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/evlavia-rateshopping-show-ups-rates-button.png"));

                foreach (var m in lstRate)
                {
                    if (m.Carrier == ApiCarriers.UPS.ToString())
                    {
                        m.VisibilityRate = Visibility.Collapsed;
                        m.VisibilityShow = Visibility.Visible;
                    }
                    else
                    {
                        m.VisibilityRate = Visibility.Visible;
                        m.VisibilityShow = Visibility.Collapsed;
                    }
                }
            }

            dgRateShopping.ItemsSource = null;
            dgRateShopping.ItemsSource = lstRate;
        }

        private void txtDimensions_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Characters are buffered without marking the event handled, so the text box still
            // receives them as normal.
            scaleData += e.Text;
            Console.WriteLine(scaleData);
        }

        /// <summary>
        /// On Return, parses the buffer as weight-length-width-height and needs at least four
        /// dash-separated parts, otherwise the buffer is discarded. For example, "2.4-10.2-8-6"
        /// sets weight 2.4, length 11, width 8 and height 6. Parts beyond the fourth are ignored.
        /// The values always go to row 0, provided at least one row is input-enabled.
        /// </summary>
        private void txtDimensions_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }

            // Return is consumed here so it does not also reach Window_PreviewKeyDown or the grid.
            e.Handled = true;

            if (!scaleData.Contains("-"))
            {
                scaleData = "";
                return;
            }

            var dimensions = scaleData.Split('-');
            if (dimensions.Length <= 3)
            {
                scaleData = "";
                return;
            }

            if (model.RateShopPackageCollection.Count(p => p.IsInputControlEnabled) > 0)
            {
                // Fields are cleared first, so a part that does not parse stays blank instead of
                // keeping an old value.
                model.RateShopPackageCollection[0].Weight = "";
                model.RateShopPackageCollection[0].Length = "";
                model.RateShopPackageCollection[0].Width = "";
                model.RateShopPackageCollection[0].Height = "";

                decimal number;
                if (decimal.TryParse(dimensions[0].Trim(), out number))
                {
                    model.RateShopPackageCollection[0].Weight = number.ToString();
                }

                if (decimal.TryParse(dimensions[1].Trim(), out number))
                {
                    // Dimensions are rounded up to whole numbers because rows are later converted
                    // to integer parcel dimensions.
                    model.RateShopPackageCollection[0].Length = Math.Ceiling(number).ToString();
                }

                if (decimal.TryParse(dimensions[2], out number))
                {
                    model.RateShopPackageCollection[0].Width = Math.Ceiling(number).ToString();
                }

                if (decimal.TryParse(dimensions[3], out number))
                {
                    model.RateShopPackageCollection[0].Height = Math.Ceiling(number).ToString();
                }

                // Row 0 now has data, so it counts in the totals.
                model.RateShopPackageCollection[0].IsEmptyRow = false;

                scaleData = "";
                CalculateTotal();
            }
        }

        /// <summary>
        /// Window-wide keys. Return without a scale sends focus to txtDimensions. F10, which WPF
        /// reports through SystemKey, starts the direct ship action in parcel-creation mode and
        /// rating otherwise.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Return) && (isSerialPortScale == false) && (isHIDPortScale == false))
            {
                txtDimensions.Focus();
            }
            else if (e.SystemKey == Key.F10)
            {
                if (shipRequest.IsRateShop == false && shipRequest.IsParcelCreation == true)
                {
                    imgShip_MouseDown_1(sender, null);
                }
                else
                {
                    imgRateShipment_MouseDown(sender, null);
                }
            }
        }

        /// <summary>
        /// Direct ship without rating, run on the UI thread. It uses the same row validation and
        /// quantity expansion as RateShipment, except that when any dimension is entered all three
        /// must parse as integers. It then sets the parcel count, returns DialogResult true and
        /// closes.
        /// </summary>
        private void imgShip_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            CalculateTotal();

            // The shared parcel list is cleared in place before being rebuilt from the rows.
            shipRequest.Parcels.RemoveRange(0, shipRequest.Parcels.Count);
            int row = 0;
            foreach (var r in model.RateShopPackageCollection.Where(p => p.IsInputControlEnabled == true).ToList())
            {
                if (string.IsNullOrWhiteSpace(r.Weight))
                {
                    this.Dispatcher.Invoke(
                        () =>
                        {
                            EvlaViaMessageBox.Show("Please enter Weight", "Add Parcel", MessageBoxButton.OK, MessageBoxImage.Error);
                            FocusSelectedControl(row, 0, "txtWeight");
                        });

                    return;
                }

                double.TryParse(r.Weight, out double dWeight);
                if (dWeight == 0)
                {
                    this.Dispatcher.Invoke(
                        () =>
                        {
                            EvlaViaMessageBox.Show("Weight should be greater than 0", "Add Parcel", MessageBoxButton.OK, MessageBoxImage.Error);
                            FocusSelectedControl(row, 0, "txtWeight");
                        });

                    return;
                }

                if (string.IsNullOrWhiteSpace(r.Quantity))
                {
                    this.Dispatcher.Invoke(() => { EvlaViaMessageBox.Show("Please enter Qty", "Add Parcel", MessageBoxButton.OK, MessageBoxImage.Error); FocusSelectedControl(row, 0, "txtQty"); });
                    return;
                }

                if ((!string.IsNullOrWhiteSpace(r.Length) || !string.IsNullOrWhiteSpace(r.Width) || !string.IsNullOrWhiteSpace(r.Height)))
                {
                    // Stricter than the rate path. For example, length "10" with width "8.5" is
                    // rejected because "8.5" is not an integer.
                    if (!int.TryParse(r.Length, out _) || !int.TryParse(r.Width, out _) || !int.TryParse(r.Height, out _))
                    {
                        this.Dispatcher.Invoke(() => { EvlaViaMessageBox.Show("Please enter dimensions", "Add Parcel", MessageBoxButton.OK, MessageBoxImage.Error); FocusSelectedControl(row, 0, "txtQty"); });
                        return;
                    }
                }

                //Add parcels as per quantity
                for (int i = 0; i < int.Parse(r.Quantity); i++)
                {
                    var p = new Parcel();
                    p.ParActualWeight = Convert.ToDouble(r.Weight);
                    p.Length = 0;
                    p.Width = 0;
                    p.Height = 0;

                    if (!string.IsNullOrWhiteSpace(r.Length))
                    {
                        p.Length = Convert.ToInt32(r.Length);
                    }

                    if (!string.IsNullOrWhiteSpace(r.Width))
                    {
                        p.Width = Convert.ToInt32(r.Width);
                    }

                    if (!string.IsNullOrWhiteSpace(r.Height))
                    {
                        p.Height = Convert.ToInt32(r.Height);
                    }

                    shipRequest.Parcels.Add(p);
                }

                row++;
            }

            shipRequest.ShipmentInformation.NumberOfParcels = shipRequest.Parcels.Count;

            LogHelper.LogMessage("Nunber of Parcels =" + shipRequest.Parcels.Count.ToString(), "", "imgShip_MouseDown_1");

            DialogResult = true;
            Close();
        }

        #region PURG-190

        /// <summary>
        /// Records the current cell in RateShopActiveRow after each key release. Return is skipped
        /// so the row advance made by MoveToNextRow on key-down is not overwritten with the current
        /// cell.
        /// </summary>
        private void dgParcels_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            DependencyObject rowContainer;

            if (e.Key == Key.Return)
            {
                return;
            }

            if (dgParcels.CurrentItem == null)
            {
                return;
            }

            rowContainer = dgParcels.ItemContainerGenerator.ContainerFromItem(dgParcels.CurrentItem);
            if (rowContainer == null)
            {
                return;
            }

            int rowIndex = dgParcels.ItemContainerGenerator.IndexFromContainer(rowContainer);

            // DisplayIndex keeps the tracker in on-screen column order, matching the column
            // positions used in dgParcels_PreviewKeyDown.
            int columnIndex = dgParcels.CurrentCell.Column.DisplayIndex;
            RateShopActiveRow.RowIndex = rowIndex;
            RateShopActiveRow.ColumnIndex = columnIndex;
            RateShopActiveRow.WeightFromScale = chkWeightFromScale.IsChecked.Value;
        }

        /// <summary>
        /// Same tracking as the key-up handler, so a mouse click also moves RateShopActiveRow to
        /// the clicked cell and refreshes the scale flag.
        /// </summary>
        private void dgParcels_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            DependencyObject rowContainer;

            if (dgParcels.CurrentItem == null)
            {
                return;
            }

            rowContainer = dgParcels.ItemContainerGenerator.ContainerFromItem(dgParcels.CurrentItem);
            if (rowContainer == null)
            {
                return;
            }

            int rowIndex = dgParcels.ItemContainerGenerator.IndexFromContainer(rowContainer);

            int columnIndex = dgParcels.CurrentCell.Column.DisplayIndex;
            RateShopActiveRow.RowIndex = rowIndex;
            RateShopActiveRow.ColumnIndex = columnIndex;
            RateShopActiveRow.WeightFromScale = chkWeightFromScale.IsChecked.Value;
        }

        #endregion PURG-190
    }
}
