/*
 * Lists stored formulas in a grid, filtered by category, sub-category, keyword and formula type,
 * and marks which user-defined formulas fail to compile. LoadData queries the repository and pads
 * the grid with blank rows. The error flags are laid over it from diagnostics that
 * RefreshFormulaErrors computes on a background thread. The row icons and the diagnostics dialog
 * open modal editors, and each then reloads the grid and recomputes diagnostics. Column sorting
 * and the active/sample switch keep their state in fields that every later LoadData reads.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq.Dynamic.Core;
using EvlaVia.Helpers;
using System.Windows.Input;
using System;
using EvlaVia.UI.Controls.Configuration.ERP;
using EvlaVia.UI.Controls.Configuration;
using EvlaVia.UI.Controls.Shared;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.WPF.UserControls.Prompts;
using System.Data;
using LoadingControl = EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.Library;

using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration;

using EvlaVia.Formulas.Core;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    public partial class FormulasMappingControl : UserControl
    {
        #region Variables

        /// <summary>
        /// Replaced in UserControl_Loaded by the host window's save image, which this control
        /// hides.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// Sort column for LoadData and the grid's sorting handler, combined with sortDirection
        /// into a dynamic LINQ "Field asc|desc" string.
        /// </summary>
        string fieldName = "Id";
        ListSortDirection sortDirection = ListSortDirection.Descending;
        /// <summary>
        /// Chooses between user-defined and seeded (sample) formulas; also decides whether compile
        /// errors are shown.
        /// </summary>
        private FormulaType type = FormulaType.UserDefined;
        /// <summary>
        /// Replaced in UserControl_Loaded by the host window's adorner, which RunBackgroundWorker
        /// shows while seeding.
        /// </summary>
        Shared.LoadingControl.AdornedControl loadingControl = new Shared.LoadingControl.AdornedControl();
        /// <summary>
        /// Latest compile diagnostics from RefreshFormulaErrors; read by ApplyFormulaErrors, the
        /// errors button and the diagnostics dialog.
        /// </summary>
        private List<FormulaDiagnosticGroup> diagnosticGroups = new List<FormulaDiagnosticGroup>();

        #endregion Variables

        #region Properties
        /// <summary>
        /// Bound as the DataContext of the control; LoadData and the sorting handler replace it
        /// with a new collection instead of changing it in place.
        /// </summary>
        public ObservableCollection<FormulaModel> Formulas
        {
            get;
            set;
        }
        #endregion Properties

        #region Ctors

        public FormulasMappingControl()
        {
            InitializeComponent();
        }

        #endregion Ctors

        #region UserControl Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Returns early when the control is not yet hosted in a window, because the title,
            // adorner and save image are looked up by name on that window.
            var mainWindow = Window.GetWindow(this);
            if (mainWindow == null)
            {
                return;
            }

            Label pageTitle = mainWindow.FindName("lblPageTitle") as Label;
            loadingControl = mainWindow.FindName("loadingControl") as Shared.LoadingControl.AdornedControl;

            img = mainWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Hidden;

            pageTitle.Content = "Formula Builder";


            // Selects the first category before sub-categories are built, since LoadSubCategories
            // filters on that selection.
            cmbCategory.SelectedIndex = 0;
            LoadSubCategories();
            formulasDataGrid.VerticalAlignment = VerticalAlignment.Top;
            // Starts the background compile, so error flags appear once it completes rather than
            // delaying the first load.
            RefreshFormulaErrors();


        }



        /// <summary>
        /// Rebuilds the sub-category combo from Categories(), keeping only entries whose GroupName
        /// matches the selected category unless "All" is chosen. For example, picking
        /// "Consolidation" yields "All" plus the Consolidation entries.
        /// </summary>
        private void LoadSubCategories()
        {
            List<FormulaCategoryModel> configCategories = Categories();

            if (cmbCategory.SelectedValue != null && cmbCategory.SelectedValue.ToString() != "All")
            {
                configCategories = configCategories.Where(p => p.GroupName == cmbCategory.SelectedValue.ToString()).ToList();
            }

            // The synthetic "All" entry is prepended after filtering, so it is always first and
            // SelectedIndex 0 selects it.
            configCategories.Insert(0, new FormulaCategoryModel { DisplayCategoryName = "All", CategoryName = "All", GroupName = "" });

            var _icoll = new ListCollectionView(configCategories);
            cmbSubCategory.ItemsSource = _icoll;
            cmbSubCategory.SelectedValuePath = "CategoryName";
            cmbSubCategory.DisplayMemberPath = "DisplayCategoryName";
            cmbSubCategory.SelectedIndex = 0;
        }

        /// <summary>The formula categories by group (Configuration, EvlaVia Central, Consolidation, Action), as the builder lists them and the editor sets them.</summary>
        internal static List<FormulaCategoryModel> Categories()
        {
            List<FormulaCategoryModel> configCategories = new List<FormulaCategoryModel>();
            foreach (var configCat in EnumHelper.EnumToList<ConfigFormulaType>())
            {
                configCategories.Add(new FormulaCategoryModel { DisplayCategoryName = EnumHelper.GetEnumDescription(configCat), CategoryName = configCat.ToString(), GroupName = "Configuration" });
            }

            // The "EvlaVia Central" group is offered only when the license has IsEndOfDay set; the
            // other three groups are always listed.
            if (Config.License.IsEndOfDay)
            {
                foreach (var evlaViaCentralCategory in EnumHelper.EnumToList<EvlaViaCentralFormulaType>())
                {
                    configCategories.Add(new FormulaCategoryModel { DisplayCategoryName = EnumHelper.GetEnumDescription(evlaViaCentralCategory), CategoryName = evlaViaCentralCategory.ToString(), GroupName = "EvlaVia Central" });
                }
            }
            foreach (var evlaViaCentralCategory in EnumHelper.EnumToList<ConsolidationFormulaType>())
            {
                configCategories.Add(new FormulaCategoryModel { DisplayCategoryName = EnumHelper.GetEnumDescription(evlaViaCentralCategory), CategoryName = evlaViaCentralCategory.ToString(), GroupName = "Consolidation" });
            }
            foreach (var evlaViaCentralCategory in EnumHelper.EnumToList<ActionFormulaType>())
            {
                configCategories.Add(new FormulaCategoryModel { DisplayCategoryName = EnumHelper.GetEnumDescription(evlaViaCentralCategory), CategoryName = evlaViaCentralCategory.ToString(), GroupName = "Action" });
            }
            return configCategories;
        }



        #endregion UserControl Events

        #region Methods

        /// <summary>
        /// Loads the grid for the current filters and sort. Both combos must have a selected value
        /// and the match-case box a non-null IsChecked, because each is dereferenced directly.
        /// </summary>
        public void LoadData()
        {
            string orderBy = "";

            if (sortDirection == ListSortDirection.Ascending)
            {
                orderBy = fieldName + " asc";
            }
            else
            {
                orderBy = fieldName + " desc";
            }

            FormulaRepository repository = new FormulaRepository();
            this.Formulas = repository.GetByCategoryId(cmbCategory.SelectedValue.ToString(), cmbSubCategory.SelectedValue.ToString(), type.ToString(), txtKeyword.Text, chkMatchCasing.IsChecked.Value, orderBy);
            // Padding rows are added before error flags are applied; they carry Id -1, so they
            // never match a diagnostic.
            AddNewRows();
            ApplyFormulaErrors();
            this.DataContext = Formulas;
        }

        #endregion Methods

        /// <summary>
        /// Sets HasErrors and ErrorMessage on every row from the latest diagnostics. In sample
        /// (seeded) mode the map is empty, so all flags are cleared.
        /// </summary>
        private void ApplyFormulaErrors()
        {
            if (Formulas == null)
            {
                return;
            }

            // Only formula groups with errors are keyed by Id; ToDictionary needs each such Id to
            // appear at most once.
            var idToErrorMap = type == FormulaType.UserDefined ?
                diagnosticGroups
                    .Where(p => p.SourceType == "Formula" && p.HasErrors)
                    .ToDictionary(p => p.Id)
                : new Dictionary<long, FormulaDiagnosticGroup>();

            foreach (var formula in Formulas)
            {
                var hasErrors = idToErrorMap.TryGetValue(formula.Id, out FormulaDiagnosticGroup diagnostic);

                formula.HasErrors = hasErrors;
                formula.ErrorMessage = hasErrors ? diagnostic.ErrorSummary : string.Empty;
            }
        }

        /// <summary>
        /// Hides the errors button when no errors are counted. Otherwise it summarises them: 3
        /// errors spread over 2 formulas and 1 class gives "3 ERRORS" with tooltip "3 ERRORS in 2
        /// formulas and 1 class. Click to see the details."
        /// </summary>
        private void ShowFormulaErrorsButton()
        {
            var errorCount = diagnosticGroups.Sum(p => p.ErrorCount);

            if (errorCount < 1)
            {
                btnFormulaErrors.Visibility = Visibility.Collapsed;
                return;
            }

            var formulaCount = diagnosticGroups.Count(p => p.HasErrors && p.SourceType == "Formula");
            var classCount = diagnosticGroups.Count(p => p.HasErrors && p.SourceType == "Class");
            var issueText = new List<string>();

            if (formulaCount > 0)
            {
                issueText.Add(formulaCount == 1 ? "1 formula" : $"{formulaCount} formulas");
            }

            if (classCount > 0)
            {
                issueText.Add(classCount == 1 ? "1 class" : $"{classCount} classes");
            }

            btnFormulaErrors.Content = errorCount == 1 ? "1 ERROR" : $"{errorCount} ERRORS";
            btnFormulaErrors.ToolTip = $"{btnFormulaErrors.Content} in {string.Join(" and ", issueText)}. Click to see the details.";
            btnFormulaErrors.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Compiles all user-defined formulas from Config.FormulaList together with the class list
        /// on a worker thread. The completion handler then updates fields and controls, which it
        /// can do safely because it runs back on the thread that started the worker.
        /// </summary>
        private void RefreshFormulaErrors()
        {
            var worker = new BackgroundWorker();

            worker.DoWork += (o, ea) => {
                var compiler = new EvlaViaCompiler();

                ea.Result = compiler.GetDiagnostics(
                    Config.FormulaList.Where(p => p.FormulaType == FormulaType.UserDefined.ToString()).ToList(),
                    Config.EvlaViaClassList
                );
            };

            worker.RunWorkerCompleted += (o, ea) => {
                if (ea.Error != null)
                {
                    // On failure the error is only logged; the previous diagnostics and button
                    // state stay as they were.
                    LogHelper.LogMessage(ea.Error.ToString(), "", "RefreshFormulaErrors");
                }
                else
                {
                    diagnosticGroups = ea.Result as List<FormulaDiagnosticGroup>;

                    ApplyFormulaErrors();
                    ShowFormulaErrorsButton();

                    // Refresh formulas grid
                    this.DataContext = null;
                    // Clearing and resetting the DataContext makes the grid rebind, so the
                    // HasErrors and ErrorMessage values just set are shown.
                    this.DataContext = Formulas;
                }
            };

            worker.RunWorkerAsync();
        }

        #region Buttons Events

        /// <summary>
        /// Shows the diagnostics dialog. If the user picks a source to edit, it opens the class
        /// editor or the formula editor by Id, then reloads the grid and recompiles so the fixed
        /// item drops out of the error list.
        /// </summary>
        private void btnFormulaErrors_Click(object sender, RoutedEventArgs e)
        {
            var popup = new FormulaDiagnosticsWindow(diagnosticGroups);
            popup.Owner = Window.GetWindow(this);

            var dialogResult = popup.ShowDialog();

            if (dialogResult == true && popup.SourceToEdit != null)
            {
                var item = popup.SourceToEdit;

                if (item.SourceType == "Class")
                {
                    ShowEditClassWindow(item.Id);
                }
                else
                {
                    ShowAddEditFormulaWindow(item.Id, false);
                }

                LoadData(); // Refresh grid
                RefreshFormulaErrors();
            }
        }

        /// <summary>
        /// Pads the grid to 18 rows with empty placeholders. For example, 5 formulas get 13 empty
        /// rows; with 18 or more, a single trailing blank row is added.
        /// </summary>
        private void AddNewRows()
        {
            int _count = Formulas.Count;
            if (_count < 18)
            {
                for (int i = 1; i <= 18 - _count; i++)
                {
                    AddNewRow(true);
                }
            }
            else
            {
                AddNewRow();
            }
        }


        /// <summary>
        /// Appends a placeholder (Id -1) and moves the IsLastRow marker onto it. A non-empty
        /// request is skipped when the current last row still has an empty Name, so repeated calls
        /// do not stack blank rows.
        /// </summary>
        private void AddNewRow(bool _isEmptyRow = false)
        {
            var objLastRow = Formulas.Where(p => p.IsLastRow == true).FirstOrDefault();

            if (!_isEmptyRow && objLastRow != null && objLastRow.Name == "")
            {
                return;
            }

            //Reset IsLastRow property TO FALSE before adding the new row
            foreach (var item in Formulas)
            {
                item.IsLastRow = false;
            }

            //Add the new row
            Formulas.Add(new FormulaModel { Name = "", Description = "", FormulaText = "", Id = -1, IsLastRow = true, IsEmptyRow = _isEmptyRow });
        }

        /// <summary>
        /// Adds an unnamed placeholder row with Id -1 but without the IsLastRow marker.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            Formulas.Add(new FormulaModel { Name = "", Description = "", FormulaText = "", Id = -1 });
        }

        /// <summary>
        /// Deletes a user formula after confirmation, password and usage checks, in that order;
        /// each failed check returns without changing anything.
        /// </summary>
        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Outside Company config mode the change affects other PCs, so the user must confirm
            // first.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.Company.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (Config.IsConfigurationAccess == false)
            {
                var passwordWindow = new Windows.PasswordProtectionWindow("CustomerCofig");
                bool? isVerified = passwordWindow.ShowDialog();
                // Cancelling the password window returns before any row is touched.
                if (isVerified.Value == false)
                {
                    return;
                }
            }

            var objRow = (sender as Image).DataContext as FormulaModel;

            // Placeholder rows (Id -1) have nothing to delete.
            if (objRow.Id == -1)
            {
                return;
            }

            if (objRow.IsEvlaVia == true || objRow.FormulaType == FormulaType.Seeded.ToString())
            {
                EvlaViaMessageBox.Show("You can't delete seeded forumula", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            //Allow customer to delete the formula, only if the formula isn't use anywhere
            var formulaName = "Formula." + objRow.Name;

            var configSearch = Config.LoadSettingByValue(formulaName);
            if (configSearch != null)
            {
                EvlaViaMessageBox.Show("Formula is already used in configuration so you can't delete the formula.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            var customerReportings = new CustomerReportingRepository().GetAll();
            if (customerReportings.FirstOrDefault(p => p.ProcessingFormula == formulaName) != null
                || customerReportings.FirstOrDefault(p => p.DocumentIf == formulaName) != null)
            {
                EvlaViaMessageBox.Show("Formula is already used in EvlaViaCentral documents so you can't delete the formula.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            //proceed to delete the formula
            if (EvlaViaMessageBox.Show("Formula Name: " + objRow.Name + System.Environment.NewLine + System.Environment.NewLine + " Are you sure you want to delete formula?",
                "Delete Formula", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }

            // The row leaves the grid first; the database rows are removed only for a non-zero Id,
            // and IsFormulaUpdate is then flagged in the application info.
            Formulas.Remove(objRow);

            if (objRow.Id != 0)
            {
                new FormulaRepository().Delete(objRow.Id);
                new FormulaDocumentRepository().DeleteDocumentsByFormulaId(objRow.Id);
                Config.ApplicationInfo.IsFormulaUpdate = true;
            }
        }

        /// <summary>
        /// Id 0 opens the editor for a new formula; ShowDialog blocks, so the reload and recompile
        /// run after the editor closes.
        /// </summary>
        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ShowAddEditFormulaWindow(0);
            LoadData();
            RefreshFormulaErrors();
        }

        /// <summary>
        /// Opens the editor for the clicked row's Id, then reloads and recompiles once the modal
        /// window closes.
        /// </summary>
        private void imgEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var objRow = (sender as Image).DataContext as Formula;
            ShowAddEditFormulaWindow(objRow.Id);
            LoadData();
            RefreshFormulaErrors();
        }

        #endregion Buttons Events

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Skips reloading while the sub-category combo has no selection, since LoadData calls
        /// ToString on it.
        /// </summary>
        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbSubCategory.SelectedValue == null)
            {
                return;
            }
            LoadData();
        }

        /// <summary>
        /// Opens the editor in copy mode for the clicked row, then reloads and recompiles after it
        /// closes.
        /// </summary>
        private void imgCopy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var objRow = (sender as Image).DataContext as Formula;
            ShowAddEditFormulaWindow(objRow.Id,true);
            LoadData();
            RefreshFormulaErrors();
        }

        /// <summary>
        /// Opens the formula editor modally, owned by this control's window; formulaId 0 means a
        /// new formula.
        /// </summary>
        private void ShowAddEditFormulaWindow(long formulaId, bool isCopyFormula=false)
        {
            var popup = new AddFormulaWindow(formulaId, isCopyFormula);
            popup.ShowInTaskbar = true;
            popup.Owner = Window.GetWindow(this);
            popup.ShowDialog();
        }

        /// <summary>
        /// Reuses the formula editor with formula Id 0 and the class Id as the third argument, so
        /// it edits a class.
        /// </summary>
        private void ShowEditClassWindow(long evlaViaClassId)
        {
            var popup = new AddFormulaWindow(0, false, evlaViaClassId);
            popup.ShowInTaskbar = true;
            popup.Owner = Window.GetWindow(this);
            popup.ShowDialog();
        }

        /// <summary>
        /// Replaces the grid's built-in sort with an in-memory sort of the real rows, then re-pads
        /// and reapplies errors.
        /// </summary>
        private void formulasDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the DataGrid from sorting the view itself.
            e.Handled = true;

            fieldName = e.Column.SortMemberPath;
            // Toggles direction: a column currently ascending becomes descending; one that is
            // descending or unsorted becomes ascending. The stored field and direction are also
            // used by later LoadData calls.
            sortDirection = e.Column.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;

            //Backup data which are not last row
            List<FormulaModel> _backup = new List<FormulaModel>();

            foreach (FormulaModel item in formulasDataGrid.Items)
            {
                // Placeholder rows are left out so they are not sorted among real formulas;
                // AddNewRows adds them back afterwards.
                if (item.IsLastRow == false && item.IsEmptyRow == false)
                {
                    // Copies carry only the listed fields, not HasErrors or ErrorMessage, which is
                    // why ApplyFormulaErrors runs again below.
                    FormulaModel _item = new FormulaModel();
                    _item.Id = item.Id;
                    _item.Name = item.Name;
                    _item.Description = item.Description;
                    _item.FormulaText = item.FormulaText;
                    _item.IsEvlaVia = item.IsEvlaVia;

                    _item.DataType = item.DataType;
                    _item.FormulaCategory_Id = item.FormulaCategory_Id;
                    _item.FormulaType = item.FormulaType;
                    _item.DetailObjectType = item.DetailObjectType;
                    _item.CopiedFormulaType = item.CopiedFormulaType;
                    _item.FormulaOrder = item.FormulaOrder;
                    _item.DataSourceId = item.DataSourceId;
                    _item.ProgramName = item.ProgramName;
                    _item.FormulaCategoryType = item.FormulaCategoryType;
                    _item.CategoryName = item.CategoryName;
                    _item.ReturnFormat = item.ReturnFormat;
                    _item.IsEnabled = item.IsEnabled;
                    _backup.Add(_item);
                }
            }

            //Sort
            if (sortDirection == ListSortDirection.Ascending)
            {
                // Dynamic LINQ parses the column's SortMemberPath, so that path must name a
                // FormulaModel property.
                _backup = _backup.AsQueryable().OrderBy(fieldName + " asc").ToList();
            }
            else
            {
                _backup = _backup.AsQueryable().OrderBy(fieldName + " desc").ToList();
            }

            this.DataContext = null;
            this.Formulas = new ObservableCollection<FormulaModel>(_backup);

            AddNewRows();
            ApplyFormulaErrors();
            this.DataContext = Formulas;

            // Setting the column's SortDirection shows the arrow and gives the next click its
            // starting point for the toggle.
            e.Column.SortDirection = sortDirection;
        }

        /// <summary>
        /// Sub-categories depend on the chosen category, so they are rebuilt before the reload.
        /// </summary>
        private void cmbCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadSubCategories();
            LoadData();



        }

        /// <summary>
        /// Reloads from the repository on every key release, so the keyword filter follows typing.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            LoadData();
        }

        private void btnViewSystemFormulas_Click(object sender, RoutedEventArgs e)
        {

            var systemFormulaWindow = new SystemFormulaWindow();
            systemFormulaWindow.ShowDialog();
        }

        /// <summary>
        /// Switches to sample (seeded) formulas, swaps the action columns, widens the description
        /// column, then seeds any available system formula update before loading.
        /// </summary>
        private void imgSampleFormula_MouseDown(object sender, MouseButtonEventArgs e)
        {
            lblHeading.Content = "SAMPLE FORMULAS";
            type = FormulaType.Seeded;
            ActiveActionColumn.Visibility = Visibility.Collapsed;
            SystemActionColumn.Visibility = Visibility.Visible;
            DescriptionColumn.Width = new DataGridLength(505, DataGridLengthUnitType.Pixel);
            RunBackgroundWorker();
        }

        /// <summary>
        /// Shows the loading adorner and disables the grid while seeding runs. The grid is always
        /// reloaded on completion, because Worker_DoWork catches its own exceptions.
        /// </summary>
        private void RunBackgroundWorker()
        {
            BackgroundWorker worker = new BackgroundWorker();
            // Progress reporting is enabled on the worker that Worker_DoWork passes on to
            // InsertDefaultFormulas.
            worker.WorkerReportsProgress = true;
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += (o, ea) =>
            {
                LoadData();

                loadingControl.IsAdornerVisible = false;
                formulasDataGrid.IsEnabled = true;

            };
            loadingControl.IsAdornerVisible = true;
            formulasDataGrid.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread, so the error message box is marshalled to the UI thread through
        /// the Dispatcher.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Seed seed = new Seed();
                if (seed.IsSystemFormulaUpdateAvailable())
                {
                    seed.InsertDefaultFormulas(sender as BackgroundWorker);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "Worker_DoWork");
                this.Dispatcher.Invoke(new Action(() => EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error)));
            }
        }

        /// <summary>
        /// Returns to user-defined formulas with the active action column and narrower description
        /// column; unlike sample mode, no seeding is run.
        /// </summary>
        private void imgActiveFormula_MouseDown(object sender, MouseButtonEventArgs e)
        {
            lblHeading.Content = "ACTIVE FORMULAS";
            type = FormulaType.UserDefined;
            ActiveActionColumn.Visibility = Visibility.Visible;
            SystemActionColumn.Visibility = Visibility.Collapsed;
            DescriptionColumn.Width = new DataGridLength(472, DataGridLengthUnitType.Pixel);
            LoadData();
        }

        /// <summary>
        /// Opens a read-only viewer by formula name, flagged as system when in sample mode; editing
        /// is hidden and copying is offered.
        /// </summary>
        private void imgView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var item = (sender as Image).DataContext as Formula;
            bool isSystem = false;
            if (type == FormulaType.Seeded)
            {
                isSystem = true;
            }

            var window = new Windows.FormulaViewerWindow(item.Name, isSystem);
            window.imgEditFormula.Visibility = Visibility.Collapsed;
            window.imgCopyFormula.Visibility = Visibility.Visible;
            window.Owner = Window.GetWindow(this);
            window.ShowDialog();
        }

        /// <summary>
        /// Toggling match-case reloads the list so the keyword filter is applied again.
        /// </summary>
        private void chkMatchCasing_Checked(object sender, RoutedEventArgs e)
        {
            LoadData();
        }
    }
}
