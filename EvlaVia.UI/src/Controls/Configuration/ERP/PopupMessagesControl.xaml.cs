/*
 * Edits the list of popup messages, each with a name, an action formula, a message formula and a
 * sequence, inside a host window that supplies the title, loading control and Save image. Rows
 * live in the view model's PopupMessages collection. The grid is padded to eight rows with empty
 * rows, and one row at a time carries IsFirstRow as the blank input row. "Pending" rows (empty
 * rows, or a still-blank first row) are skipped by validation and save, and are deleted without
 * confirmation. Saving inserts rows whose Id is 0 and updates the others. Deleting a persisted row
 * removes it from the repository at once.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for PopupMessagesControl.xaml
    /// </summary>
    public partial class PopupMessagesControl : UserControl
    {
        /// <summary>
        /// Replaced in UserControl_Loaded by the host window's Save image, whose MouseDown triggers
        /// saving.
        /// </summary>
        private Image img = new Image();
        private AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// Bound as DataContext in LoadData. Its PopupMessages collection is where every row is
        /// added or removed.
        /// </summary>
        PopupMessagesViewModel model = new PopupMessagesViewModel();
        public PopupMessagesControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            // Without a host window none of the named elements can be found, so nothing is wired
            // or loaded.
            if (window == null) return;

            var lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += PopupMessage_Save;
            lblPageTitle.Content = "Popup Messages";

            // Loading runs after the Save handler is attached, so the first rows are ready when
            // Save can be clicked.
            LoadData();
        }

        private void LoadData()
        {
            DataContext = model;
            int number = model.PopupMessages.Count;
            // Pads to eight rows. For example, 3 saved messages get 5 empty rows, while 8 or more
            // get one new input row.
            if (number < 8)
            {
                for (int i = 1; i <= 8 - number; i++)
                {
                    AddNewRow(_isEmptyRow: true);
                }
            }
            else
            {
                AddNewRow();
            }
        }

        /// <summary>
        /// Each new row clears IsFirstRow on all existing rows and takes the flag itself. Padding
        /// and the Add button pass _isEmptyRow, which skips the duplicate-blank check. _isAddNewRow
        /// puts the row at the top instead of the end.
        /// </summary>
        private void AddNewRow(bool _isEmptyRow = false, bool _isAddNewRow = false)
        {
            try
            {
                var firstRow = model.PopupMessages.FirstOrDefault(p => p.IsFirstRow);
                if (!_isEmptyRow)
                {
                    // Refuses a second blank input row while the current first row still has an
                    // empty name and no action formula.
                    if (firstRow != null && firstRow.Name == "" && firstRow.ActionFormulaId == -1) return;
                }

                foreach (PopupMessageModel obj in model.PopupMessages)
                {
                    obj.IsFirstRow = false;
                }

                if (_isAddNewRow)
                    model.PopupMessages.Insert(0, new PopupMessageModel() { Name = "", ActionFormulaId = -1, Sequence = "", MessageFormulaId = -1, IsFirstRow = true, IsEmptyRow = _isEmptyRow });
                else
                    model.PopupMessages.Add(new PopupMessageModel() { Name = "", ActionFormulaId = -1, Sequence = "", MessageFormulaId = -1, IsFirstRow = true, IsEmptyRow = _isEmptyRow });

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        void PopupMessage_Save(object sender, MouseButtonEventArgs e)
        {
            //PC Warming Message
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine + Environment.NewLine}Do you want to continue?", "Confirm Changes",
                        MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    return;
            }
            //PC Warming Message

            if (!Config.IsConfigurationAccess)
            {
                var prompt = new PasswordProtectionWindow("CustomerCofig");
                if (prompt.ShowDialog() != true) return;
            }

            // Saving only starts after the mode warning, the password prompt and validation have
            // all passed, in that order.
            if (!IsValidate()) return;

            PopupMessageRepository repository = new PopupMessageRepository();
            foreach (PopupMessageModel obj in PopupMessagesDataGrid.Items)
            {
                if (!IsPendingRow(obj))
                {
                    PopupMessage dbObj = new PopupMessage();
                    dbObj.Id = obj.Id;
                    dbObj.Name = obj.Name;
                    dbObj.ActionFormulaId = obj.ActionFormulaId;
                    // A blank sequence is saved as null. Any other text is converted to an
                    // integer.
                    dbObj.Sequence = string.IsNullOrEmpty(obj.Sequence) ? (int?)null : Convert.ToInt32(obj.Sequence);
                    dbObj.MessageFormulaId = obj.MessageFormulaId;

                    if (dbObj.Id == 0)
                    {
                        repository.Insert(dbObj);
                        // Copying the Id back after Insert means a later save takes the Update
                        // path instead of inserting the row again.
                        obj.Id = dbObj.Id;
                    }
                    else { repository.Update(dbObj); }
                }
            }
            EvlaViaMessageBox.Show($"Popup Messages has been saved successfully.", "Confirmation");
        }

        private bool IsValidate()
        {
            // Holds the lower-cased names of all non-pending rows, so duplicates can be counted
            // across the whole grid.
            var nameList = new List<string>();

            //Name Validation
            foreach (PopupMessageModel obj in PopupMessagesDataGrid.Items)
            {
                if (!IsPendingRow(obj))
                {
                    nameList.Add(obj.Name.ToLower());
                }
            }

            // Rows are checked in grid order, and only the first failure is reported.
            foreach (PopupMessageModel popupMessage in PopupMessagesDataGrid.Items)
            {
                if (!IsPendingRow(popupMessage))
                {
                    if (string.IsNullOrWhiteSpace(popupMessage.Name))
                    {
                        EvlaViaMessageBox.Show($"Please enter Name", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    if (popupMessage.ActionFormulaId == -1)
                    {
                        EvlaViaMessageBox.Show($"Please select Action Formula", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    if (popupMessage.MessageFormulaId == -1)
                    {
                        EvlaViaMessageBox.Show($"Please select Message Formula", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    // Each row's own name is in the list, so a count above 1 means a clash.
                    // "Promo" and "promo" count as 2 and fail.
                    if (nameList.Where(p => p.ToLower() == popupMessage.Name.ToLower()).Count() > 1)
                    {
                        EvlaViaMessageBox.Show($"Name is already used.", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        private static bool IsPendingRow(PopupMessageModel obj)
        {
            // A pending row is a padding row marked empty, or the current first row before a name
            // or action formula is entered.
            return obj.IsEmptyRow || (obj.IsFirstRow && string.IsNullOrWhiteSpace(obj.Name) && obj.ActionFormulaId == -1);
        }

        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Adds a blank row at the top without checking whether a blank first row already
            // exists.
            AddNewRow(true, true);
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var model = (sender as Image).DataContext as PopupMessageModel;
            // Pending rows were never saved, so they are dropped without a prompt or a repository
            // call.
            if (IsPendingRow(model))
            {
                this.model.PopupMessages.Remove(model);
                return;
            }

            if (EvlaViaMessageBox.Show($"Name: {model.Name}{Environment.NewLine + Environment.NewLine} Are you sure you want to delete?", "Delete Popup Message", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return;

            // The password is only needed for rows already in the repository.
            if (model.Id != 0 && !Config.IsConfigurationAccess)
            {
                var prompt = new PasswordProtectionWindow("CustomerCofig");
                if (prompt.ShowDialog() != true) return;
            }

            this.model.PopupMessages.Remove(model);

            if (model.Id != 0)
            {
                new PopupMessageRepository().Delete(model.Id);
            }

            // Refills with a single empty row after a delete brings the grid below eight.
            if (this.model.PopupMessages.Count < 8)
            {
                AddNewRow(true);
            }
        }

        private void imgPreview_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var model = (sender as Image).DataContext as PopupMessageModel;
            // Blank input rows and padding rows have no formulas to show.
            if (model.IsFirstRow || model.IsEmptyRow)
            {
                return;
            }

            // Only saved rows are previewed. If a formula Id is not in Config.FormulaList, that
            // text box keeps its previous text.
            if (model.Id != 0)
            {
                var _formula = Config.FormulaList.FirstOrDefault(p => p.Id == model.ActionFormulaId);
                if (_formula != null)
                {
                    txtActionFormula.Text = _formula.FormulaText;
                }

                _formula = Config.FormulaList.FirstOrDefault(p => p.Id == model.MessageFormulaId);
                if (_formula != null)
                {
                    txtMessageFormula.Text = _formula.FormulaText;
                }
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo.SelectedValue == null) { return; }

            if (PopupMessagesDataGrid.CurrentItem == null) { return; }

            // Converts the current item into its row index, so the Sequence cell (column 2) of
            // that row can be reached.
            var row = PopupMessagesDataGrid.ItemContainerGenerator.IndexFromContainer(PopupMessagesDataGrid.ItemContainerGenerator.ContainerFromItem(PopupMessagesDataGrid.CurrentItem));
            var cell = GetCell(row, 2);

            var _formula = Config.FormulaList.FirstOrDefault(p => p.Id == Convert.ToInt32(combo.SelectedValue));

            var contentPresenter = (ContentPresenter)cell.Content;
            var txtSequence = contentPresenter.ContentTemplate.FindName("txtSequence", contentPresenter) as TextBox;
            // The formula's category is parsed as an ActionFormulaType by its string form. When
            // parsing succeeds, the Sequence box shows that enum's description.
            if (Enum.TryParse($"{_formula.FormulaCategoryType}", out ActionFormulaType type))
            {
                txtSequence.Text = type.GetEnumDescription();
            }
            // Choosing a formula can turn a padding row into a real row that save and validation
            // will include.
            UpdateRowStatus(sender);
        }

        private DataGridCell GetCell(int row, int column)
        {
            DataGridRow dataGridRow = GetRow(row);
            if (dataGridRow != null)
            {
                var dataGridCellPresenter = GetVisualChild<DataGridCellsPresenter>(dataGridRow);
                if (dataGridCellPresenter == null)
                {
                    // The cells presenter may not exist until the row has been scrolled into view,
                    // so the lookup is retried once after scrolling.
                    PopupMessagesDataGrid.ScrollIntoView(dataGridRow, PopupMessagesDataGrid.Columns[column]);
                    dataGridCellPresenter = GetVisualChild<DataGridCellsPresenter>(dataGridRow);
                }
                return (DataGridCell)dataGridCellPresenter.ItemContainerGenerator.ContainerFromIndex(column);
            }
            return null;
        }

        public DataGridRow GetRow(int index)
        {
            // ContainerFromIndex returns null for rows the virtualizing grid has not generated
            // yet.
            DataGridRow row = (DataGridRow)PopupMessagesDataGrid.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                // May be virtualized  
                PopupMessagesDataGrid.UpdateLayout();
                // Scrolling to the item after a layout pass makes the grid generate its container.
                // The result may still be null.
                PopupMessagesDataGrid.ScrollIntoView(PopupMessagesDataGrid.Items[index]);
                row = (DataGridRow)PopupMessagesDataGrid.ItemContainerGenerator.ContainerFromIndex(index);
            }
            return row;
        }

        /// <summary>
        /// Searches depth-first, descending into each child before trying its next sibling. It
        /// returns the first match, or null when none is found.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                var v = (Visual)VisualTreeHelper.GetChild(parent, i);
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

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Loaded attaches this handler to the host window's shared Save image, so it is
            // removed here to avoid stacking handlers on reload.
            img.MouseDown -= PopupMessage_Save;
        }

        private void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            UpdateRowStatus(sender);
        }

        /// <summary>
        /// A row counts as empty only while its name is blank and no action formula is chosen. Any
        /// other state marks it as a real row.
        /// </summary>
        private void UpdateRowStatus(object sender)
        {
            var model = (sender as Control).DataContext as PopupMessageModel;

            if (model == null)
                return;

            if (string.IsNullOrWhiteSpace(model.Name))
            {
                if (model.ActionFormulaId == -1)
                {
                    model.IsEmptyRow = true;
                    return;
                }
            }

            model.IsEmptyRow = false;
        }
    }
}
