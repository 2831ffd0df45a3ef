/*
 * A WPF window for editing package types (name, length, width, height and shortcut key) in a data
 * grid whose rows are RateShopPackageModel objects in an observable collection. LoadParcels fills
 * the collection from the repository, pads it with disabled placeholder rows and puts an editable
 * blank entry row at index 0. The edit, add and delete handlers switch each row's
 * IsInputControlEnabled, IsEditDeleteEnabled and IsEmptyRow flags and refresh the grid, and
 * UpdateParcel validates a row before moving a fresh entry row to the top. Storage changes only
 * when Save runs: it deletes every stored type, then inserts the named rows with duplicates
 * removed. GetRow, GetCell and GetVisualChild find template controls so that focus can be moved
 * into a given cell.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    public partial class PackageTypeWindow : Window
    {
        /// <summary>
        /// Bound as the grid's ItemsSource. LoadParcels replaces this instance, so the grid is
        /// re-bound on every load.
        /// </summary>
        private ObservableCollection<RateShopPackageModel> lstRateShopPackages = new ObservableCollection<RateShopPackageModel>();

        private AutoResetEvent cancelShipment = new AutoResetEvent(false);

        private ShipRequestRepository shipRequestRepository = new ShipRequestRepository();
        public PackageTypeWindow()
        {
            InitializeComponent();
            LoadParcels();
        }

        /// <summary>
        /// Reloads the stored types into a new collection. The order of the result matters: stored
        /// rows, then placeholders, then the entry row inserted at index 0.
        /// </summary>
        private void LoadParcels()
        {
            lstRateShopPackages = new ObservableCollection<RateShopPackageModel>();

            lstRateShopPackages.Clear();

            foreach (var item in new RateShopPackageTypeRepository().GetAll())
            {
                lstRateShopPackages.Add(new RateShopPackageModel { PackageName = item.PackageName, Height = item.Height, Width = item.Width, Length = item.Length, ShortcutKey = item.ShortcutKey, IsInputControlEnabled = true, IsEditDeleteEnabled = true, IsEmptyRow = false });
            }

            // Padding example: with 3 stored types the loop runs for i = 1 to 8 and adds 8
            // placeholders. Adding the entry row then gives 3 + 8 + 1 = 12 rows. With 11 or more
            // stored types, no placeholders are added.
            var repeatCount = lstRateShopPackages.Count;

            for (var i = 1; i < 12 - repeatCount; i++)
            {
                lstRateShopPackages.Add(new RateShopPackageModel { PackageName = "", IsInputControlEnabled = false, IsEditDeleteEnabled = false, IsEmptyRow = true });
            }

            // This editable blank row at index 0 is the entry row. FocusSelectedControl(0, 0, …)
            // targets it here and in later handlers.
            lstRateShopPackages.Insert(0, new RateShopPackageModel { PackageName = "", IsInputControlEnabled = true, IsEditDeleteEnabled = true, IsEmptyRow = true });

            dgParcels.ItemsSource = lstRateShopPackages;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            FocusSelectedControl(0, 0, "txtPackageName");
        }

        /// <summary>
        /// Moves keyboard focus to a named control inside a cell's template. It goes from the cell
        /// to its ContentPresenter, then looks up the name in the ContentTemplate. If the cell, the
        /// presenter or the control is null, nothing happens.
        /// </summary>
        private void FocusSelectedControl(int rowIndex, int columnIndex, string controlName)
        {
            var cell = GetCell(rowIndex, columnIndex);
            if (cell != null)
            {
                var presenter = (ContentPresenter)cell.Content;
                if (presenter != null)
                {
                    var txtItemNumber = presenter.ContentTemplate.FindName(controlName, presenter) as Control;
                    if (txtItemNumber != null)
                    {
                        txtItemNumber.Focus();
                    }
                }
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void imgReset_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Discards unsaved grid edits by rebuilding the rows from storage.
            lstRateShopPackages.Clear();
            LoadParcels();

            FocusSelectedControl(0, 0, "txtPackageName");
        }

        private void imgMinimize_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void imgAdmin_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Puts one row into edit mode. It first turns off input and edit/delete on every row, then
        /// turns both back on for the clicked row. Clicks on empty rows are ignored.
        /// </summary>
        private void imgEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var parcelModel = (sender as Image).DataContext as RateShopPackageModel;
            if (parcelModel.IsEmptyRow)
                return;

            foreach (var item in lstRateShopPackages)
            {
                item.IsInputControlEnabled = false;
                item.IsEditDeleteEnabled = false;
            }

            parcelModel.IsInputControlEnabled = true;
            parcelModel.IsEditDeleteEnabled = true;

            // Re-renders the rows so the templates show the changed flag values.
            dgParcels.Items.Refresh();
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // When the configuration mode is not PC, the user is warned that the change is shared.
            // Any answer other than Yes cancels the delete.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                var result = EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information);

                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            // Without configuration access, the password dialog must return true before the delete
            // goes ahead.
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pwm = new PasswordProtectionWindow("CustomerCofig");

                var result = pwm.ShowDialog();

                if (result != true)
                {
                    return;
                }
            }

            var selectedItem = (sender as Image).DataContext as RateShopPackageModel;

            // Only rows that hold a package ask for confirmation. Empty rows are removed without a
            // prompt.
            if (!selectedItem.IsEmptyRow)
            {
                var result = EvlaViaMessageBox.Show($"Package Name: {selectedItem.PackageName}{Environment.NewLine}{Environment.NewLine} Are you sure you want to delete?", "Delete Package Type", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            // Removes the row from the in-memory list only. The stored data changes when Save
            // runs.
            lstRateShopPackages.Remove(selectedItem);

            // Keeps the grid at 12 rows. For example, 12 rows minus the deleted one leaves 11, and
            // a placeholder is appended to bring it back to 12.
            if (lstRateShopPackages.Count < 12)
            {
                lstRateShopPackages.Add(new RateShopPackageModel { Weight = "", Quantity = "", IsInputControlEnabled = false, IsEditDeleteEnabled = false, IsEmptyRow = true });
            }
        }

        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var model = (sender as Image).DataContext as RateShopPackageModel;

            UpdateParcel(model);

            // Marks the click as handled so it does not bubble further up to the grid.
            e.Handled = true;
        }

        /// <summary>
        /// Commits one row. After validation the row is locked, with input off and edit/delete on.
        /// What happens next depends on whether the row was the blank entry row or an existing row
        /// being edited.
        /// </summary>
        private void UpdateParcel(RateShopPackageModel rateShopPackageModel)
        {
            var isValid = IsValidate(rateShopPackageModel);

            if (!isValid)
                return;

            rateShopPackageModel.IsInputControlEnabled = false;
            rateShopPackageModel.IsEditDeleteEnabled = true;

            // The entry row becomes a real row, and a new entry row is inserted at index 0. Unlike
            // the entry row built in LoadParcels, this one has edit/delete disabled.
            if (rateShopPackageModel.IsEmptyRow)
            {
                rateShopPackageModel.IsEmptyRow = false;
                lstRateShopPackages.Insert(0, new RateShopPackageModel { Weight = "", Quantity = "1", IsInputControlEnabled = true, IsEditDeleteEnabled = false, IsEmptyRow = true });

                // Example: before the commit there were an entry row and 8 placeholders. After it,
                // the new entry row plus 8 placeholders make 9 empty rows, so the last empty row
                // is removed and the total row count stays the same.
                if (lstRateShopPackages.Count(p => p.IsEmptyRow) > 1)
                {
                    if (lstRateShopPackages.LastOrDefault(p => p.IsEmptyRow) != null)
                    {
                        lstRateShopPackages.Remove(lstRateShopPackages.LastOrDefault(p => p.IsEmptyRow));
                    }
                }
            }
            else
            {
                // For an existing row, every non-empty row is locked again, and row 0 is taken to
                // be the entry row and reopened for input.
                foreach (var row in lstRateShopPackages.Where(p => !p.IsEmptyRow).ToList())
                {
                    row.IsInputControlEnabled = false;
                    row.IsEditDeleteEnabled = true;
                }

                lstRateShopPackages[0].IsInputControlEnabled = true;
                lstRateShopPackages[0].IsEditDeleteEnabled = false;
            }
            dgParcels.Items.Refresh();
            FocusSelectedControl(0, 0, "txtPackageName");
        }

        /// <summary>
        /// Checks the fields in this order: name, length, width, height. The first blank field
        /// shows a message and the method returns false. Only name and length move focus, and focus
        /// goes to row 0 whichever row was checked. Only presence is checked here; the characters
        /// allowed are limited by the PreviewTextInput handlers.
        /// </summary>
        private bool IsValidate(RateShopPackageModel rateShopPackageModel)
        {
            if (string.IsNullOrWhiteSpace(rateShopPackageModel.PackageName))
            {
                EvlaViaMessageBox.Show("Please enter Package name", "Add Package", MessageBoxButton.OK,
                           MessageBoxImage.Error);
                FocusSelectedControl(0, 0, "txtPackageName");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(rateShopPackageModel.Length))
            {
                EvlaViaMessageBox.Show("Please enter Length", "Add Package", MessageBoxButton.OK,
                           MessageBoxImage.Error);
                FocusSelectedControl(0, 1, "txtLength");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(rateShopPackageModel.Width))
            {
                EvlaViaMessageBox.Show("Please enter Width", "Add Package", MessageBoxButton.OK,
                           MessageBoxImage.Error);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(rateShopPackageModel.Height))
            {
                EvlaViaMessageBox.Show("Please enter Height", "Add Package", MessageBoxButton.OK,
                           MessageBoxImage.Error);
                return false;
            }
            else
                return true;
        }

        private void TextBoxInteger_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Setting Handled to true rejects the typed text before it reaches the text box.
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        private void TextBoxDecimal_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }

        /// <summary>
        /// Returns the cell at the given row and column index. If the row's cells presenter is not
        /// generated yet, the row and column are scrolled into view and the lookup is tried again.
        /// </summary>
        public DataGridCell GetCell(int row, int column)
        {
            DataGridRow rowContainer = GetRow(row);

            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);

                if (presenter == null)
                {
                    dgParcels.ScrollIntoView(rowContainer, dgParcels.Columns[column]);
                    presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                }

                return (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }
            return null;
        }

        /// <summary>
        /// Because of virtualization, an off-screen row may have no container. UpdateLayout and
        /// ScrollIntoView force one to be generated before the second lookup, but the result can
        /// still be null.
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
        /// Depth-first search of the visual tree that returns the first descendant of type T. It
        /// returns null when no descendant of that type is found.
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
        /// Pressing Enter on the focused add icon commits the row in the same way as clicking it.
        /// </summary>
        private void imgAdd_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var model = (sender as Image).DataContext as RateShopPackageModel;

                UpdateParcel(model);

                e.Handled = true;
            }
        }

        private void dgParcels_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (dgParcels.CurrentCell.Column == null || dgParcels.CurrentItem == null) return;
            // The container index of the current item is used to index lstRateShopPackages, which
            // is the grid's ItemsSource.
            int index = dgParcels.ItemContainerGenerator.IndexFromContainer(dgParcels.ItemContainerGenerator.ContainerFromItem(dgParcels.CurrentItem));

            // Pressing Enter in the column at display index 6 commits the current row through
            // UpdateParcel.
            if (dgParcels.CurrentCell.Column.DisplayIndex == 6 && e.Key == Key.Return)
            {
                var model = lstRateShopPackages[index] as RateShopPackageModel;
                UpdateParcel(model);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Saves the grid after the same shared-mode confirmation and password checks used by
        /// delete.
        /// </summary>
        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                var result = EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information);

                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pwm = new PasswordProtectionWindow("CustomerCofig");

                var result = pwm.ShowDialog();

                if (result != true)
                {
                    return;
                }
            }

            var rateShopPackageTypeRepository = new RateShopPackageTypeRepository();

            // Storage is replaced wholesale: every stored type is deleted, then the current grid
            // rows are inserted.
            rateShopPackageTypeRepository.DeleteAll();

            var validatedList = new List<RateShopPackageType>();

            // Rows are filtered by name only, not by IsEmptyRow. A named row that was typed but
            // never committed is saved too, while the blank entry row and the placeholders are
            // left out.
            foreach (RateShopPackageModel row in lstRateShopPackages.Where(p => !string.IsNullOrWhiteSpace(p.PackageName)).ToList())
            {
                RateShopPackageType rateShopPackageType = new RateShopPackageType();

                rateShopPackageType.PackageName = row.PackageName;
                rateShopPackageType.Width = row.Width;
                rateShopPackageType.Height = row.Height;
                rateShopPackageType.Length = row.Length;
                rateShopPackageType.ShortcutKey = row.ShortcutKey;

                validatedList.Add(rateShopPackageType);
            }

            // Rows that PackageTypeComparer treats as equal are dropped. Distinct keeps the first
            // occurrence, so the row nearer the top of the grid wins.
            var distinctItems = validatedList.Distinct(new PackageTypeComparer());
            rateShopPackageTypeRepository.InsertAll(distinctItems.ToList());

            EvlaViaMessageBox.Show("Package types have been saved successfully.", "Confirmation");
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            AddNewRowIfNeeded(sender);
        }

        /// <summary>
        /// Adds no row. It only sets IsEmptyRow to whether the bound row's package name is blank.
        /// Senders without a RateShopPackageModel DataContext are ignored.
        /// </summary>
        private void AddNewRowIfNeeded(object sender)
        {
            var packageType = (sender as Control).DataContext as RateShopPackageModel;

            if (packageType == null)
                return;

            if (string.IsNullOrWhiteSpace(packageType.PackageName))
            {
                packageType.IsEmptyRow = true;
                return;
            }

            packageType.IsEmptyRow = false;
        }

        private void cmbFKey_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AddNewRowIfNeeded(sender);
        }

        /// <summary>
        /// Inserts a new editable blank row at the top. If any placeholder (empty and
        /// input-disabled) exists, the last empty row is removed. For example, 12 rows become 13
        /// and then drop back to 12.
        /// </summary>
        private void imgAddPackageType_MouseDown(object sender, MouseButtonEventArgs e)
        {
            lstRateShopPackages.Insert(0, new RateShopPackageModel { PackageName = "", IsInputControlEnabled = true, IsEditDeleteEnabled = true, IsEmptyRow = true });

            if (lstRateShopPackages.Count(p => p.IsEmptyRow == true && p.IsInputControlEnabled == false) > 0)
            {
                lstRateShopPackages.Remove(lstRateShopPackages.LastOrDefault(p => p.IsEmptyRow));
            }

            FocusSelectedControl(0, 0, "txtPackageName");
        }
    }
}
