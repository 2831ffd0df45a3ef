/*
 * Lists seeded formulas in a grid filtered by category, sub-category and keyword, and lets the
 * user view or copy them. The sub-category list is built from several formula enums grouped under
 * Configuration, EvlaVia Central, Consolidation and Action. LoadData queries FormulaRepository
 * with the current filters and sort, pads the collection with placeholder rows through AddNewRows,
 * and binds it as DataContext. Column clicks re-sort the loaded rows in memory instead of querying
 * again. Category, sub-category and keyword changes reload the data.
 */
namespace EvlaVia.UI.Controls.Configuration.ERP
{
    using EvlaVia.Common.Enums;
    using EvlaVia.Configuration;
    using EvlaVia.Configuration.Entities;
    using EvlaVia.Configuration.Models;
    using EvlaVia.Configuration.Repository;
    using EvlaVia.UI.Windows;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Dynamic.Core;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for SystemFormulaWindow.xaml
    /// </summary>
    public partial class SystemFormulaWindow : Window
    {
        #region Private Members

        /// <summary>
        /// Sort column and direction feed both LoadData's sort string and the in-memory sort in
        /// formulasDataGrid_Sorting; the defaults give "Id desc".
        /// </summary>
        private string fieldName = "Id";

        /// <summary>
        /// Sort Direction variable
        /// Default sort is Id descending
        /// </summary>
        private ListSortDirection sortDirection = ListSortDirection.Descending;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets Formulas Model
        /// </summary>
        public ObservableCollection<FormulaModel> Formulas { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemFormulaWindow" /> class.
        /// </summary>
        public SystemFormulaWindow()
        {
            this.InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Window_Loaded Event
        /// </summary>
        /// <param name="sender">sender param</param>
        /// <param name="e">event RoutedEventArgs param</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Putting the category at its first item gives LoadSubCategories a category to filter
            // by before the sub-category list is built.
            this.cmbCategory.SelectedIndex = 0;
            this.LoadSubCategories();
        }

        /// <summary>
        /// Load Formula Sub Categories
        /// </summary>
        private void LoadSubCategories()
        {
            // Each enum member becomes an entry whose CategoryName is the member name used as the
            // selected value, and whose DisplayCategoryName is the enum description shown in the
            // list.
            var list = new System.Collections.Generic.List<FormulaCategoryModel>();

            foreach (ConfigFormulaType formulaType in EnumHelper.EnumToList<ConfigFormulaType>())
            {
                list.Add(new FormulaCategoryModel { CategoryName = formulaType.ToString(), DisplayCategoryName = EnumHelper.GetEnumDescription(formulaType), GroupName = "Configuration" });
            }


            // The EvlaVia Central group is offered only when the licence has IsEndOfDay set.
            if (Config.License.IsEndOfDay)
            {
                foreach (EvlaViaCentralFormulaType formulaType in EnumHelper.EnumToList<EvlaViaCentralFormulaType>())
                {
                    list.Add(new FormulaCategoryModel { CategoryName = formulaType.ToString(), DisplayCategoryName = EnumHelper.GetEnumDescription(formulaType), GroupName = "EvlaVia Central" });
                }
            }

            foreach (ConsolidationFormulaType formulaType in EnumHelper.EnumToList<ConsolidationFormulaType>())
            {
                list.Add(new FormulaCategoryModel { CategoryName = formulaType.ToString(), DisplayCategoryName = EnumHelper.GetEnumDescription(formulaType), GroupName = "Consolidation" });
            }

            foreach (ActionFormulaType formulaType in EnumHelper.EnumToList<ActionFormulaType>())
            {
                list.Add(new FormulaCategoryModel { CategoryName = formulaType.ToString(), DisplayCategoryName = EnumHelper.GetEnumDescription(formulaType), GroupName = "Action" });
            }


            // Any category other than "All" keeps only entries whose GroupName matches it; for
            // example, "Action" keeps just the ActionFormulaType entries.
            if (this.cmbCategory.SelectedValue != null && this.cmbCategory.SelectedValue.ToString() != "All")
            {
                list = list.Where(p => p.GroupName == this.cmbCategory.SelectedValue.ToString()).ToList();
            }

            // "All" is inserted after filtering so it is always present at index 0 and is the item
            // selected below.
            list.Insert(0, new FormulaCategoryModel { CategoryName = "All", DisplayCategoryName = "All", GroupName = "" });

            var categoryView = new ListCollectionView(list);
            this.cmbSubCategory.ItemsSource = categoryView;
            this.cmbSubCategory.SelectedValuePath = "CategoryName";
            this.cmbSubCategory.DisplayMemberPath = "DisplayCategoryName";
            this.cmbSubCategory.SelectedIndex = 0;
        }

        /// <summary>
        /// Load Formula
        /// </summary>
        public void LoadData()
        {
            // Builds an ordering string such as "Name asc" from the current column and direction.
            var sorting = "";

            if (this.sortDirection == ListSortDirection.Ascending)
            {
                sorting = this.fieldName + " asc";
            }
            else
            {
                sorting = this.fieldName + " desc";
            }

            FormulaRepository repository = new FormulaRepository();
            // Only seeded formulas are requested. Category, sub-category and keyword are read
            // straight from the controls, so both combos need a selection before this runs.
            this.Formulas = repository.GetByCategoryId(this.cmbCategory.SelectedValue.ToString(), cmbSubCategory.SelectedValue.ToString(), FormulaType.Seeded.ToString(), this.txtKeyword.Text, false, sorting);

            // Padding is added after the query, so placeholder rows are never part of the
            // repository result.
            this.AddNewRows();

            this.DataContext = this.Formulas;
        }

        /// <summary>
        /// Add New Empty Rows on Formula data grid
        /// </summary>
        private void AddNewRows()
        {
            // With fewer than 27 formulas, the grid is filled up to 27 rows with empty rows; for
            // example, 20 formulas get 7. With 27 or more, a single non-empty new row is appended.
            int recordCount = this.Formulas.Count;

            if (recordCount < 27)
            {
                //Add new rows which are less than 27
                for (int index = 1; index <= (27 - recordCount); index++)
                {
                    this.AddNewRow(true);
                }
            }
            else
            {
                this.AddNewRow(false);
            }
        }

        /// <summary>
        /// Add New Row on Formula Grid
        /// </summary>
        /// <param name="_isEmptyRow">grid add row type</param>
        private void AddNewRow(bool _isEmptyRow = false)
        {
            // A non-empty request returns when the current last row already has an empty Name, so
            // a blank entry row is not added twice.
            var newFormula = this.Formulas.FirstOrDefault(p => p.IsLastRow);

            if (!_isEmptyRow && newFormula != null && newFormula.Name == "")
            {
                return;
            }

            // Clearing the flag on every row leaves the added row as the only one with IsLastRow
            // set.
            foreach (var formula in this.Formulas)
            {
                formula.IsLastRow = false;
            }

            this.Formulas.Add(new FormulaModel() { Name = "", Description = "", FormulaText = "", Id = -1, IsLastRow = true, IsEmptyRow = _isEmptyRow });
        }

        /// <summary>
        /// Sorting is handled here rather than by the grid. Placeholder rows are dropped, real rows
        /// are copied and ordered in memory, and padding is re-added so it stays at the bottom.
        /// </summary>
        private void formulasDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            e.Handled = true;

            fieldName = e.Column.SortMemberPath;
            // The direction flips from the column's current state: a column with no direction, or
            // with Descending, becomes Ascending, and an Ascending one becomes Descending.
            this.sortDirection = e.Column.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;

            var list = new System.Collections.Generic.List<FormulaModel>();

            foreach (var item in this.formulasDataGrid.Items)
            {
                var formula = item as FormulaModel;

                if (!formula.IsLastRow && !formula.IsEmptyRow)
                {
                    list.Add(new FormulaModel
                    {
                        Id = formula.Id,
                        Name = formula.Name,
                        Description = formula.Description,
                        FormulaText = formula.FormulaText,
                        IsEvlaVia = formula.IsEvlaVia,
                        DataType = formula.DataType,
                        FormulaCategory_Id = formula.FormulaCategory_Id,
                        FormulaType = formula.FormulaType,
                        DetailObjectType = formula.DetailObjectType,
                        CopiedFormulaType = formula.CopiedFormulaType,
                        FormulaOrder = formula.FormulaOrder,
                        DataSourceId = formula.DataSourceId,
                        ProgramName = formula.ProgramName,
                        FormulaCategoryType = formula.FormulaCategoryType,
                        CategoryName = formula.CategoryName,
                        ReturnFormat = formula.ReturnFormat,
                        IsEnabled = formula.IsEnabled,
                    });
                }
            }

            // OrderBy here is the System.Linq.Dynamic.Core string overload, so fieldName must name
            // a FormulaModel property, taken from the column's SortMemberPath.
            if (this.sortDirection == ListSortDirection.Ascending)
            {
                list = list.AsQueryable().OrderBy(fieldName + " asc").ToList();
            }
            else
            {
                list = list.AsQueryable().OrderBy(fieldName + " desc").ToList();
            }

            // DataContext is cleared before the collection is replaced and set again after
            // padding, so the grid binds to the new instance.
            this.DataContext = null;
            this.Formulas = new ObservableCollection<FormulaModel>(list);

            this.AddNewRows();

            this.DataContext = this.Formulas;
            // Setting SortDirection after rebinding shows the sort arrow, and it is read as the
            // starting state on the next click.
            e.Column.SortDirection = this.sortDirection;
        }

        private void cmbCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.LoadSubCategories();
            this.LoadData();
        }

        /// <summary>
        /// Every key release re-runs the repository query with the current text.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            this.LoadData();
        }

        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips the reload while the sub-category box has no selection, since LoadData reads
            // its value.
            if (this.cmbSubCategory.SelectedValue == null)
            {
                return;
            }

            this.LoadData();
        }

        /// <summary>
        /// Opens the add window in copy mode for the clicked row's formula Id, then reloads so the
        /// result shows in the grid.
        /// </summary>
        private void imgCopy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var formula = (sender as Image).DataContext as Formula;

            this.ShowAddEditFormulaWindow(formula.Id, true);

            this.LoadData();
        }

        /// <summary>
        /// Show pop-up to enter new formula name
        /// </summary>
        /// <param name="formulaId">Formula Id</param>
        /// <param name="isCopyFormula">is copy?</param>
        private void ShowAddEditFormulaWindow(long formulaId, bool isCopyFormula)
        {
            var popup = new AddFormulaWindow(formulaId, isCopyFormula);
            popup.ShowInTaskbar = true;
            popup.Owner = Window.GetWindow(this);
            popup.ShowDialog();
        }

        private void imgEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var formula = (sender as Image).DataContext as Formula;
            // Opens the formula viewer by name with its edit image hidden and its copy image
            // shown.
            var popup = new FormulaViewerWindow(formula.Name, false);
            popup.imgEditFormula.Visibility = Visibility.Collapsed;
            popup.imgCopyFormula.Visibility = Visibility.Visible;
            popup.Owner = Window.GetWindow(this);
            popup.ShowDialog();
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point pointToWindow = e.GetPosition(null);
            // Only presses within the strips at X 0 to 15 and 1165 to 1183, relative to the
            // window, start a drag; other clicks pass through.
            if ((pointToWindow.X >= 0 && pointToWindow.X <= 15) || (pointToWindow.X >= 1165 && pointToWindow.X <= 1183)) //Draged window 
            {
                this.DragMove();
            }
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
