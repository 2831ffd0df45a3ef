/*
 * Shows and edits one carrier's mappings from carrier codes to services in a data grid, and stores
 * them through CarrierMatchesRepository. On load the control takes the page title, save image and
 * loading overlay from its host window, builds a ServicesViewModel for the carrier, pads the grid
 * with placeholder rows and adjusts which columns show. Placeholder rows are flagged IsEmptyRow or
 * IsFirstRow, and IsUnusedRow keeps them out of validation, saving and sorting. Saving asks for
 * confirmation, may ask for a password, then runs Validate before inserting or updating each row,
 * while deleting a stored row hits the repository at once. Sorting and keyboard navigation are
 * done by hand: sorting replaces model.CarrierMatches with a sorted copy, and navigation moves
 * focus between the controls inside each cell template.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq.Dynamic.Core;
using System.Collections.ObjectModel;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.UI.Controls.Configuration.Carrier
{
    /// <summary>
    /// Interaction logic for CarrierServicesControl.xaml
    /// </summary>
    public partial class CarrierServicesControl : UserControl
    {
        /// <summary>
        /// Set by the constructor, but UserControl_Loaded may replace it with the configured USPS
        /// carrier app, and every later carrier check uses the replaced value.
        /// </summary>
        private string CarrierName = "";
        /// <summary>
        /// Placeholder until UserControl_Loaded swaps in the host window's save image;
        /// UserControl_Unloaded unhooks the save handler from whatever this holds.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// Replaced in UserControl_Loaded by the host window's overlay, which GetFreightPopCarriers
        /// toggles while its worker runs.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();
        public CarrierServicesControl(string carrierName)
        {
            InitializeComponent();
            CarrierName = carrierName;
        }

        /// <summary>
        /// An empty model until UserControl_Loaded replaces it with one built for the carrier and
        /// sets it as DataContext.
        /// </summary>
        private ServicesViewModel model = new ServicesViewModel();
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            // When the control is not hosted in a window, none of the named window elements exist,
            // so setup stops here.
            if (window == null) return;
            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            // Loaded can run again when the control is re-shown, so UserControl_Unloaded removes
            // this handler; otherwise one click would run the save handler once per attachment.
            img.MouseDown += CarriersControl_MouseDown;
            lblPageTitle.Content = CarrierName + " Services";
            if (CarrierName == Carriers.USPS.ToString())
            {
                // From here on the control works with the configured USPS app, so the view model
                // and the column checks below see that name instead of "USPS".
                CarrierName = EvlaVia.Configuration.Config.Carrier.USPS.SpecialService.General.CarrierApp;
                if (EvlaVia.Configuration.Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.USPS.ToString())
                {
                    lblPageTitle.Content = "USPS Services - StampsDotCom";
                }
                else if (EvlaVia.Configuration.Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.Endicia.ToString())
                {
                    lblPageTitle.Content = "USPS Services - Endicia";
                }
            }
            else if (CarrierName == Carriers.FedEx.ToString())
            {
                lblPageTitle.Content = CarrierName + " Carriers";
            }
            else if (CarrierName == Carriers.Purolator_U.ToString())
            {
                lblPageTitle.Content = "Purolator-US Services";
            }
            else if (CarrierName == Carriers.Purolator_C.ToString())
            {
                lblPageTitle.Content = "Purolator-CAN Services";
            }
            else if (CarrierName == Carriers.SpeeDeePortal.ToString())
            {
                lblPageTitle.Content = "SpeeDee Portal Services";
            }
            
            // Built after the carrier name is settled so it loads services for the app actually in
            // use.
            model = new ServicesViewModel(CarrierName);

            DataContext = model;

            // Padding has to follow the model swap because AddNewRows counts model.CarrierMatches.
            AddNewRows();
            if (CarrierName == Carriers.USPS.ToString())
            {
                PackageTypeColumn.Visibility = Visibility.Visible;
                // Shrinks the service column so the newly shown package column fits; e.g. with
                // Service 400, PackageType 150 and SatDelivery 100 the service column becomes 400
                // - (150 - 100) = 350.
                ServiceColumn.Width = ServiceColumn.Width.Value - (PackageTypeColumn.Width.Value - SatDeliveryColumn.Width.Value);
            }
            else if (CarrierName == Carriers.UPS.ToString() || CarrierName == Carriers.DHLeCommerce.ToString() || CarrierName == Carriers.Purolator_C.ToString())
            {
                SatDeliveryColumn.Visibility = Visibility.Visible;
            }
            else if (CarrierName == Carriers.FedEx.ToString())
            {
                // The FedEx service column is widened by the Sat-delivery column's width.
                ServiceColumn.Width = ServiceColumn.Width.Value + SatDeliveryColumn.Width.Value;
            }
            
        }

        private void GetFreightPopCarriers()
        {

            // DoWork runs off the UI thread; RunWorkerCompleted is raised back on the thread that
            // started the worker, which is why it can touch the overlay and grid.
            var worker = new BackgroundWorker();

            worker.DoWork += (o, ea) =>
            {
                var freightPopAPIpassword = EvlaVia.Configuration.Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password;

                // A password with the "enc_" prefix has the prefix stripped and the rest passed to
                // EncryptionHelper.Decrypt; others are used as stored.
                if (freightPopAPIpassword.StartsWith("enc_"))
                    freightPopAPIpassword = EncryptionHelper.Decrypt(freightPopAPIpassword.Replace("enc_", ""));


            };
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                dataGridCarrierCodes.IsEnabled = true;
            };
            // The overlay is shown and the grid disabled before the worker starts, and both are
            // undone in the completed handler.
            loadingControl.IsAdornerVisible = true;
            dataGridCarrierCodes.IsEnabled = false;
            worker.RunWorkerAsync();
        }


        /// <summary>
        /// Pads the grid to 18 rows; e.g. with 5 matches the loop adds 13 rows, each flagged
        /// IsEmptyRow. At 18 or more it adds one blank entry row instead, which AddNewRow skips if
        /// a blank first row already exists.
        /// </summary>
        private void AddNewRows()
        {
            int i = model.CarrierMatches.Count;

            if (i < 18)
            {
                for (int j = 1; j <= 18 - i; j++)
                {
                    AddNewRow(true);
                }
            }
            else
                AddNewRow();
        }

        /// <summary>
        /// Save handler for the host window's save image. The steps run in order, and each can stop
        /// the save: shared-mode confirmation, password check, then Validate.
        /// </summary>
        private void CarriersControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode} Mode within this {EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    return;
            }

            if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (passwordProtectionWindow.ShowDialog().Value == false) return;
            }

            if (!Validate()) return;
            var repository = new CarrierMatchesRepository();
            List<string> allCarrierNames = AppUtility.GetSupportedCarriers();
            // The loop variable shadows the model field, so inside the loop model is the grid row,
            // not the view model.
            foreach (CarrierMatchModel model in dataGridCarrierCodes.Items)
            {
                if (IsUnusedRow(model))
                    continue;
                var entity = new CarrierMatch
                {
                    Id = model.Id,
                    Match = model.Match,
                    CarrierService_Id = model.CarrierService_Id ?? 0,
                    Package_Id = model.Package_Id ?? 0,
                    IsEarlyAM = model.IsEarlyAM,
                    IsOffersSatDelivery = model.IsOffersSatDelivery,
                    IsOffersSunDelivery = model.IsOffersSunDelivery
                };

                if (entity.Id == 0)
                {
                    repository.Insert(entity, allCarrierNames);
                    // Copies the Id back onto the grid row so a later save of the same row goes to
                    // Update rather than Insert, provided Insert set entity.Id.
                    model.Id = entity.Id;
                }
                else
                    repository.Update(entity);
            }

            EvlaViaMessageBox.Show("Carrier Services has been saved successfully.", "Confirmation");
        }

        /// <summary>
        /// A row is ignored when it is flagged IsEmptyRow, or when it is the IsFirstRow entry row
        /// still left blank (no code and service -1).
        /// </summary>
        private static bool IsUnusedRow(CarrierMatchModel item)
        {
            return item.IsEmptyRow || (item.IsFirstRow && string.IsNullOrWhiteSpace(item.Match) && item.CarrierService_Id == -1);
        }

        /// <summary>
        /// Returns false after showing the first problem found. Checks run in this order: binding
        /// validation errors, then for each used row a blank code, no service selected, and a code
        /// that appears more than once.
        /// </summary>
        private bool Validate()
        {
            // Only rows currently generated in the grid's visual tree are inspected for validation
            // errors.
            if (FindVisualChildren<DataGridRow>(dataGridCarrierCodes).Any(row => Validation.GetHasError(row)))
            {
                EvlaViaMessageBox.Show("Please fix error(s) shown in red border", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // Lower-cased codes of every used row, for the case-insensitive duplicate check below.
            List<string> list = new List<string>();
            foreach (CarrierMatchModel item in dataGridCarrierCodes.Items)
            {
                if (IsUnusedRow(item)) continue;
                list.Add(item.Match.ToLower());
            }

            foreach (CarrierMatchModel carrierMatch in dataGridCarrierCodes.Items)
            {
                if (IsUnusedRow(carrierMatch)) continue;
                if (string.IsNullOrWhiteSpace(carrierMatch.Match))
                {
                    EvlaViaMessageBox.Show("Please enter code", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                if (carrierMatch.CarrierService_Id == -1)
                {
                    EvlaViaMessageBox.Show("Please select service", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                // The row's own code is in the list once, so a count above 1 means another row
                // shares it; e.g. "ABC" and "abc" give a count of 2.
                if (list.Where((string p) => p.ToLower() == carrierMatch.Match.ToLower()).Count() > 1)
                {
                    EvlaViaMessageBox.Show("Code is already used.", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Depth-first walk of the visual tree, yielding each match before its descendants and
        /// still searching below a match; a null root yields nothing.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a blank entry row and makes it the only one flagged IsFirstRow. _isEmptyRow also
        /// marks it as a placeholder; _isAddNewRow puts it at the top instead of the end.
        /// </summary>
        private void AddNewRow(bool _isEmptyRow = false, bool _isAddNewRow = false)
        {
            try
            {
                CarrierMatchModel model = null;
                var old = this.model.CarrierMatches.FirstOrDefault(p => p.IsFirstRow);
                // For a non-placeholder request, a blank first row already in place means nothing
                // is added, so repeated calls leave at most one such row.
                if (!_isEmptyRow && (old != null && old.Match == "" && old.CarrierService_Id == -1))
                    return;

                // Clears the flag everywhere so only the row added below carries IsFirstRow.
                foreach (var item in this.model.CarrierMatches)
                {
                    item.IsFirstRow = false;
                }

                if (_isAddNewRow)
                    this.model.CarrierMatches.Insert(0, new CarrierMatchModel { Match = "", CarrierService_Id = -1, Package_Id = -1, IsFirstRow = true, IsEmptyRow = _isEmptyRow });
                else
                    this.model.CarrierMatches.Add(new CarrierMatchModel { Match = "", CarrierService_Id = -1, Package_Id = -1, IsFirstRow = true, IsEmptyRow = _isEmptyRow });
            }
            catch (Exception err)
            {
                throw err;
            }
            
        }

        /// <summary>
        /// Undoes the MouseDown subscription made in UserControl_Loaded.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= CarriersControl_MouseDown;
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The delete image sits in a row template, so its DataContext is that row's model.
            var carrierMatch = (sender as Image).DataContext as CarrierMatchModel;

            // Placeholder and entry rows are never stored, so they are dropped without a prompt or
            // a repository call.
            if (carrierMatch.IsFirstRow || carrierMatch.IsEmptyRow)
            {
                this.model.CarrierMatches.Remove(carrierMatch);
                return;
            }
            else
            if (EvlaViaMessageBox.Show($"Code: {carrierMatch.Match}{Environment.NewLine}Service: {carrierMatch.ServiceName}{Environment.NewLine}{Environment.NewLine}" +
                $" Are you sure you want to delete carrier code?", "Delete Carrier Code", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return;


            this.model.CarrierMatches.Remove(carrierMatch);
            // Rows with Id 0 were never inserted; stored rows are deleted immediately, not on the
            // next save.
            if (carrierMatch.Id != 0)
                new CarrierMatchesRepository().Delete(carrierMatch.Id);

            // Keeps the grid padded by adding one placeholder row after a delete drops it below 18
            // rows.
            if (model.CarrierMatches.Count < 18)
                AddNewRow(true);
        }

        private void cmbService_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AddNewRowIfNeeded(sender);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Sets IsEmptyRow when the row has neither a code nor a selected service and clears it
        /// otherwise, so a row the user starts filling is no longer skipped as unused and a cleared
        /// one is.
        /// </summary>
        private void AddNewRowIfNeeded(object sender)
        {
            var carrierMatch = (sender as Control).DataContext as CarrierMatchModel;
            if (carrierMatch == null) return;

            if (string.IsNullOrWhiteSpace(carrierMatch.Match) && carrierMatch.CarrierService_Id == -1)
            {
                carrierMatch.IsEmptyRow = true;
            }
            else
            {
                carrierMatch.IsEmptyRow = false;
            }
        }

        /// <summary>
        /// Returns the cell at a row index and column index, or null when the row container cannot
        /// be obtained.
        /// </summary>
        public DataGridCell GetCell(int row, int column)
        {
            DataGridRow rowContainer = GetRow(row);

            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);

                // try to get the cell but it may possibly be virtualized
                if (presenter == null)
                {
                    // now try to bring into view and retrieve the cell
                    dataGridCarrierCodes.ScrollIntoView(rowContainer, dataGridCarrierCodes.Columns[column]);
                    presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                }
                // Column is an index into the generated cells of the row's presenter.
                return (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }
            return null;
        }

        /// <summary>
        /// May still return null when the row cannot be generated even after scrolling.
        /// </summary>
        public DataGridRow GetRow(int index)
        {
                DataGridRow row = (DataGridRow)dataGridCarrierCodes.ItemContainerGenerator.ContainerFromIndex(index);
                if (row == null)
                {
                    // may be virtualized, bring into view and try again
                    dataGridCarrierCodes.UpdateLayout();
                    dataGridCarrierCodes.ScrollIntoView(dataGridCarrierCodes.Items[index]);
                    
                    row = (DataGridRow)dataGridCarrierCodes.ItemContainerGenerator.ContainerFromIndex(index);
                }
                return row;
        }

        /// <summary>
        /// Depth-first search that returns the first descendant of type T, or null when there is
        /// none.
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
        /// Selects index 1, then focuses the "textBox" element inside the current cell's template.
        /// </summary>
        private void SetFocus()
        {
            dataGridCarrierCodes.SelectedIndex = 1;
            var row = dataGridCarrierCodes.ItemContainerGenerator.IndexFromContainer(dataGridCarrierCodes.ItemContainerGenerator.ContainerFromItem(dataGridCarrierCodes.CurrentItem));
            var col = dataGridCarrierCodes.CurrentCell.Column.DisplayIndex;
            DataGridCell cell = GetCell(row, col);

            ContentPresenter cellContent = (ContentPresenter)cell.Content;
            TextBox txtBox = cellContent.ContentTemplate.FindName("textBox", cellContent) as TextBox;
            txtBox.Focus();
        }

        /// <summary>
        /// Replaces the grid's own arrow, Tab and Enter handling: it works out the target row and
        /// column, selects the row and focuses the control inside that cell. Columns are taken by
        /// display index: 0 code text box, 1 package combo, 2 service combo, 3 Sat-delivery check
        /// box, 4 delete image.
        /// </summary>
        private void dataGridCarrierCodes_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (dataGridCarrierCodes.CurrentCell.Column == null || dataGridCarrierCodes.CurrentItem == null) return;
            var row = dataGridCarrierCodes.ItemContainerGenerator.IndexFromContainer(dataGridCarrierCodes.ItemContainerGenerator.ContainerFromItem(dataGridCarrierCodes.CurrentItem));
            var col = dataGridCarrierCodes.CurrentCell.Column.DisplayIndex;
            Control control = new Control();
            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Right || e.Key == Key.Left || e.Key == Key.Tab || e.Key == Key.Return)
            {
                DataGridCell cell = GetCell(row, col);
                ContentPresenter cellContent = (ContentPresenter)cell.Content;
                // Enter and Down move one row down in the same column, staying put on the last
                // row.
                if (e.Key == Key.Return || e.Key == Key.Down)
                {
                    if (row < dataGridCarrierCodes.Items.Count - 1)
                    {
                        row++;
                    }
                }
                else if (e.Key == Key.Up)
                {
                    if (row > 0)
                        row--;
                }
                else if (e.Key == Key.Right || e.Key == Key.Tab)
                {
                    // Shift+Tab trace: from column 0 of row 3 it goes to row 2, column 3, then
                    // steps back to column 2. From column 2 with the package column hidden it
                    // steps twice and lands on column 0.
                    if (e.Key == Key.Tab && (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                    {
                        if (col == 2 && PackageTypeColumn.Visibility == Visibility.Hidden)
                        {
                            col--;
                        }

                        // On the top row, column 0 stays where it is.
                        if (col == 0 && row > 0)
                        {
                            row--;
                            col = 3;
                        }

                        if (col != 0)
                        {
                            col--;
                        }
                    }
                    else
                    {
                        // Skips the hidden package column: from column 0 the two increments land
                        // on column 2.
                        if (col == 0 && PackageTypeColumn.Visibility == Visibility.Hidden)
                        {
                            col++;
                        }

                        // From columns 2 or 3 on any row but the last, col becomes -1 and the
                        // increment below makes it 0 on the next row. On the last row, Tab moves
                        // on to columns 3 and then 4.
                        if (col == 2 || col == 3)
                        {
                            if (row < dataGridCarrierCodes.Items.Count - 1)
                            {
                                row++;
                                col = -1;
                            }
                        }

                        col++;
                    }

                }
                else if (e.Key == Key.Left)
                {
                    // Left in the code column is left unhandled, so the grid's default behaviour
                    // applies.
                    if (col == 0)
                        return;
                    else
                    {
                        if (col == 2 && PackageTypeColumn.Visibility == Visibility.Hidden)
                        {
                            col--;
                        }

                        col--;
                    }
                }

                // Single mode makes IsSelected replace the current selection instead of adding to
                // it; Extended is restored once focus has moved.
                dataGridCarrierCodes.SelectionMode = DataGridSelectionMode.Single;
                GetRow(row).IsSelected = true;
                cellContent = (ContentPresenter)GetCell(row, col).Content;

                if (col == 0)
                {
                    control = cellContent.ContentTemplate.FindName("textBox", cellContent) as Control;
                }
                else if (col == 1)
                {
                    control = cellContent.ContentTemplate.FindName("cmbPackageType", cellContent) as Control;
                }
                else if (col == 2)
                {
                    control = cellContent.ContentTemplate.FindName("cmbService", cellContent) as Control;
                }
                else if (col == 3)
                {
                    control = cellContent.ContentTemplate.FindName("chkSatDelivery", cellContent) as Control;
                }
                else if(col == 4)
                {
                    var btn = cellContent.ContentTemplate.FindName("imgDelete", cellContent) as Image;
                    btn.Focus();
                    dataGridCarrierCodes.SelectionMode = DataGridSelectionMode.Extended;
                    // Marking the key handled stops the grid from also moving the current cell.
                    e.Handled = true;
                    return;
                }
                
                control.Focus();
                dataGridCarrierCodes.SelectionMode = DataGridSelectionMode.Extended;
                e.Handled = true;
            }
            
        }

        /// <summary>
        /// Sorting is done by hand so that placeholder rows are left out of the sort and added
        /// again afterwards.
        /// </summary>
        private void dataGridCarrierCodes_Sorting(object sender, DataGridSortingEventArgs e)
        {
            e.Handled = true;
            string sortMemberPath = e.Column.SortMemberPath;
            // A column currently ascending is sorted descending; an unsorted or descending column
            // is sorted ascending.
            bool desc = e.Column.SortDirection == ListSortDirection.Ascending;
            var list = new List<CarrierMatchModel>();
            foreach (CarrierMatchModel item in dataGridCarrierCodes.Items)
            {
                if(!IsUnusedRow(item))
                {
                    // Copies of each used row get ServiceName, plus PackageName when a package is
                    // set, filled from the model's lookups so those columns can be sorted.
                    var carrierMatch = new CarrierMatchModel
                    {
                        Id = item.Id,
                        Match = item.Match,
                        CarrierService_Id = item.CarrierService_Id,
                        Package_Id = item.Package_Id,
                        IsEarlyAM = item.IsEarlyAM,
                        IsOffersSatDelivery = item.IsOffersSatDelivery,
                        IsOffersSunDelivery = item.IsOffersSunDelivery,
                        ServiceName = model.CarrierServices.FirstOrDefault(p => p.Id == item.CarrierService_Id)?.ServiceName
                    };

                    if(carrierMatch.Package_Id > 0 && model.Packages != null)
                    {
                        Package package = model.Packages.FirstOrDefault(p => p.Id == carrierMatch.Package_Id);
                        if (package != null)
                            carrierMatch.PackageName = package.PackageName;
                    }

                    list.Add(carrierMatch);
                }
            }

            if (desc)
            {
                // System.Linq.Dynamic.Core parses the member path and direction from the string,
                // e.g. "Match desc".
                list = list.AsQueryable().OrderBy($"{sortMemberPath} desc").ToList();
            }
            else
            {
                list = list.AsQueryable().OrderBy($"{sortMemberPath} asc").ToList();
            }
            // The DataContext is detached while the collection is replaced and padded, then
            // reattached so the grid binds to the new collection.
            dataGridCarrierCodes.DataContext = null;
            model.CarrierMatches = new ObservableCollection<CarrierMatchModel>(list);
            AddNewRows();
            dataGridCarrierCodes.DataContext = model;
            // Sets the header arrow to match the direction just applied, which the next click
            // reads back.
            e.Column.SortDirection = desc ? ListSortDirection.Descending : ListSortDirection.Ascending;
        }

        private void textBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Re-evaluates the row's placeholder flag after each key in the code text box.
            AddNewRowIfNeeded(sender);
        }

        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Adds a placeholder entry row at the top. As a placeholder it skips AddNewRow's
            // blank-row check, so each click adds another row.
            AddNewRow(true, true);
        }
    }
}
