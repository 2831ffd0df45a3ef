/*
 * Two settings pages, each hosted in a parent window that supplies a title label and a shared save
 * image; both are looked up by name when the page loads. The first page maps the formula execution
 * method radio buttons and a clear-memory checkbox to and from fields on the shared Config object.
 * The second page edits a list of shipment indicators read from a repository. It pads the list
 * with blank rows to at least 17 and, when the save image is clicked, inserts or updates every row
 * not flagged as empty. Each page attaches its save handler to the shared image on Loaded and
 * detaches it on Unloaded.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Configuration;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Interaction logic for FormulaSettingsControl.xaml
    /// </summary>
    public partial class FormulaSettingsControl : UserControl
    {
        /// <summary>
        /// Replaced on Load by the host window's save image, so Unloaded detaches the handler from
        /// the same instance it was attached to.
        /// </summary>
        private Image img = new Image();

        #region Constructor
        public FormulaSettingsControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window == null)
            {
                return;
            }
            var lblTitle = window.FindName("lblPageTitle") as Label;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            // Attached on every Load and removed in Unloaded; without the removal, the shared save
            // image would keep calling SaveSettings after this page is gone.
            img.MouseDown += Img_MouseDown;

            lblTitle.Content = "Formula Settings";
            LoadSettings();
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SaveSettings();
        }

        private void LoadSettings()
        {
            // Compares the stored string with the enum member names. If it matches none of the
            // three, this code checks no radio button.
            if (Config.ERP.FormulaOptions.ExecutionMethod == FormulaExecutionMthod.Thread.ToString())
                rdbtnThread.IsChecked = true;
            else if (Config.ERP.FormulaOptions.ExecutionMethod == FormulaExecutionMthod.Task.ToString())
                rdbtnTask.IsChecked = true;
            else if (Config.ERP.FormulaOptions.ExecutionMethod == FormulaExecutionMthod.Domain.ToString())
                rdbtnDomain.IsChecked = true;
            chkClearMemory.IsChecked = Convert.ToBoolean(Config.ERP.FormulaOptions.IsClearMemoryAfterEveryTransaction);
        }

        private void SaveSettings()
        {
            // The first checked button wins, tested in Thread, Task, Domain order. If none is
            // checked, the stored ExecutionMethod keeps its old value.
            if (rdbtnThread.IsChecked.Value) Config.ERP.FormulaOptions.ExecutionMethod = FormulaExecutionMthod.Thread.ToString();
            else if (rdbtnTask.IsChecked.Value) Config.ERP.FormulaOptions.ExecutionMethod = FormulaExecutionMthod.Task.ToString();
            else if (rdbtnDomain.IsChecked.Value) Config.ERP.FormulaOptions.ExecutionMethod = FormulaExecutionMthod.Domain.ToString();

            Config.ERP.FormulaOptions.IsClearMemoryAfterEveryTransaction = chkClearMemory.IsChecked.Value;
            // Shown after the two assignments, with nothing here that can report a failure.
            EvlaViaMessageBox.Show("Formula Settings has saved successfully.");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }
        #endregion
    }

    /// <summary>
    /// Interaction logic for FPShipmentIndicatorControl.xaml
    /// </summary>
    public partial class FPShipmentIndicatorControl : UserControl
    {
        private Image img = new Image();
        private AdornedControl loadingControl = new AdornedControl();
        
        /// <summary>
        /// Becomes the grid's ItemsSource at the end of LoadSettings, so adding and removing items
        /// here updates the grid. Rows with Id -1 have no repository record yet.
        /// </summary>
        private ObservableCollection<ShipmentIndicatorModel> ShipmentIndicators = new ObservableCollection<ShipmentIndicatorModel>();

        #region Constructor
        public FPShipmentIndicatorControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window == null)
            {
                return;
            }
            var lblTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.MouseDown += ImgShipmentIndicator_MouseDown;
            img.Visibility = Visibility.Visible;

            lblTitle.Content = "FreightPOP Shipment Completion Indicator";
            LoadSettings();
        }

        private void LoadSettings()
        {
            foreach (var si in new ShipmentIndicatorRepository().GetAll())
            {
                ShipmentIndicators.Add(new ShipmentIndicatorModel()
                {
                    Id = si.Id,
                    Indicator = si.Indicator
                });
            }

            // Pads the list with blank rows up to 17. For example, 12 stored rows get 5 blank rows
            // appended, and 20 stored rows get none.
            int existingCount = ShipmentIndicators.Count;

            if (existingCount < 17)
            {
                for (int i = 1; i <= 17 - existingCount; i++)
                {
                    AddNewRow(true);
                }
            }

            dataGridShipmentIndicators.ItemsSource = ShipmentIndicators; ;
        }

        /// <summary>
        /// Clears IsFirstRow on every existing row before adding, so only the newest added row
        /// carries it. During padding the flag therefore ends on the last blank row. The new row
        /// always has Id -1. With _isAddNewRow it goes to the top; otherwise it goes to the end.
        /// </summary>
        private void AddNewRow(bool _isEmptyRow = false, bool _isAddNewRow = false)
        {
            foreach (var shipmentIndicator in ShipmentIndicators)
                shipmentIndicator.IsFirstRow = false;
            if (_isAddNewRow)
            {
                ShipmentIndicators.Insert(0, new ShipmentIndicatorModel()
                {
                    Id = -1,
                    Indicator = "",
                    IsFirstRow = true,
                    IsEmptyRow = _isEmptyRow
                });
            }
            else
                ShipmentIndicators.Add(new ShipmentIndicatorModel()
                {
                    Id = -1,
                    Indicator = "",
                    IsFirstRow = true,
                    IsEmptyRow = _isEmptyRow
                });
        }

        /// <summary>
        /// Walks the grid's items, which are the ShipmentIndicators rows, and skips rows flagged
        /// IsEmptyRow. Id -1 means insert and any other Id means update.
        /// </summary>
        private void ImgShipmentIndicator_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var shipmentIndicatorRepository = new ShipmentIndicatorRepository();
            foreach (ShipmentIndicatorModel modelSI in dataGridShipmentIndicators.Items)
            {
                if (!modelSI.IsEmptyRow)
                {
                    ShipmentIndicator _si = new ShipmentIndicator();
                    _si.Id = modelSI.Id;
                    _si.Indicator = modelSI.Indicator;

                    if (_si.Id == -1)
                    {
                        shipmentIndicatorRepository.Insert(_si);
                        // Copies the entity's Id back to the row after Insert. A row still at -1
                        // would be inserted again on the next save.
                        modelSI.Id = _si.Id;
                    }
                    else
                    {
                        shipmentIndicatorRepository.Update(_si);
                    }
                }
            }
            EvlaViaMessageBox.Show("FreightPOP Shipment Indicators has been saved successfully.", "Confirmation");
        }

        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Puts a new blank row, flagged as first, at the top of the grid.
            AddNewRow(true, true);
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= ImgShipmentIndicator_MouseDown;
        }
        #endregion

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The sender is the delete image inside a grid row, so its DataContext is that row's
            // model.
            var currentRecord = ((Image)sender).DataContext as ShipmentIndicatorModel;

            // Rows flagged as first or empty are removed with no prompt and no repository call.
            if (currentRecord.IsFirstRow || currentRecord.IsEmptyRow)
            {
                ShipmentIndicators.Remove(currentRecord);
            }
            else
            {
                var result = EvlaViaMessageBox.Show("Shipment Indicator: " + currentRecord.Indicator + Environment.NewLine + Environment.NewLine +
                    " Are you sure you want to delete?", "Delete Shipment Indicator", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result != MessageBoxResult.Yes) return;

                if (currentRecord != null)
                {
                    ShipmentIndicators.Remove(currentRecord);
                    // Only rows with a stored Id are deleted from the repository; unsaved rows are
                    // only dropped from the list.
                    if (currentRecord.Id != -1)
                    {
                        new ShipmentIndicatorRepository().Delete(currentRecord.Id);
                    }
                }

                // Adds back one blank row when the list drops under 17. For example, deleting one
                // of 17 rows leaves 16, and a blank row restores 17.
                int existingCount = ShipmentIndicators.Count;
                if (existingCount < 17)
                {
                    AddNewRow(true);
                }
            }
        }

        /// <summary>
        /// Only recomputes IsEmptyRow; despite the name, it adds no row. A row counts as empty only
        /// when its Indicator is blank and its Id is -1. A stored row cleared to blank stays
        /// non-empty, so saving it runs an update with empty text.
        /// </summary>
        private void AddNewRowIfNeeded(object sender)
        {
            var currentRow = ((Control)sender).DataContext as ShipmentIndicatorModel;
            if (currentRow == null) return;

            if (string.IsNullOrWhiteSpace(currentRow.Indicator) && currentRow.Id == -1)
            {
                currentRow.IsEmptyRow = true;
            }
            else
            {
                currentRow.IsEmptyRow = false;
            }
        }

        /// <summary>
        /// Runs on each key release in a grid text box, so the empty flag follows the typed text
        /// before save reads it.
        /// </summary>
        private void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            AddNewRowIfNeeded(sender);
        }
    }
}
