/*
 * Lets the user choose a backup, either from the local backup store or from the customer's remote
 * backups (split into General and Site lists), shows the formulas and classes it holds, and copies
 * the checked ones back into the live configuration. Choosing a source in cmbType fills cmbBackup,
 * and choosing a backup loads its rows on a BackgroundWorker into the Formulas and Classes
 * collections that feed the two grids. The checkbox handlers set BooleanFlag on those rows and
 * show btnExtract while any row is flagged. btnExtract reloads the backup's rows and inserts
 * renamed, disabled copies of the flagged items. The loading adorner comes from the host window in
 * UserControl_Loaded, so until that runs the workers toggle only the placeholder created at field
 * initialization.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Backup;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Formula = EvlaVia.Configuration.Entities.Formula;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Interaction logic for ExtractFormulasControl.xaml
    /// </summary>
    public partial class ExtractFormulasControl : UserControl
    {
        #region Constructors
        public ExtractFormulasControl()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Private Attributes
        /// <summary>
        /// Replaced in UserControl_Loaded by the host window's btnSave image, which is then
        /// collapsed while this page is shown.
        /// </summary>
        System.Windows.Controls.Image img = new Image();
        /// <summary>
        /// Placeholder until UserControl_Loaded swaps in the host window's adorner, whose
        /// IsAdornerVisible every worker turns on before starting and off when it completes.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// Rebuilt from scratch on each backup load and bound to formulasDataGrid; a row's
        /// BooleanFlag marks it for extraction.
        /// </summary>
        ObservableCollection<FormulaModel> Formulas = new ObservableCollection<FormulaModel>();
        /// <summary>
        /// Rebuilt on each backup load and bound to classesDataGrid; BooleanFlag marks a class for
        /// extraction.
        /// </summary>
        ObservableCollection<EvlaViaClassModel> Classes = new ObservableCollection<EvlaViaClassModel>();
        #endregion

        #region Form Events
        /// <summary>
        /// UserControl Loaded
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window window = System.Windows.Window.GetWindow(this);
            // GetWindow gives null when the control is not hosted in a window, in which case the
            // fields keep their placeholders.
            if (window == null)
            {
                return;
            }

            // The host window must define lblPageTitle, loadingControl and an Image named btnSave;
            // these lookups use as-casts, so a missing or mistyped element surfaces as a null
            // dereference below.
            System.Windows.Controls.Label pageTitle = window.FindName("lblPageTitle") as System.Windows.Controls.Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;

            img = window.FindName("btnSave") as Image;
            img.Visibility = System.Windows.Visibility.Collapsed;

            pageTitle.Content = "Extract Formulas from a Backup";

            // Selecting the first source raises cmbType_SelectionChanged, which fills cmbBackup
            // for that source.
            this.cmbType.SelectedIndex = 0;
        }
        #endregion

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The grids still show the previously chosen backup, so results and the extract button
            // are hidden until a new backup is picked.
            spResults.Visibility = btnExtract.Visibility = System.Windows.Visibility.Collapsed;

            if (this.cmbType.SelectedValue == null)
            {
                return;
            }

            // "Local" is read from the local repository on the UI thread; any other value goes
            // through the remote service on a worker.
            if (this.cmbType.SelectedValue.ToString() == "Local")
            {
                this.LoadData();
            }
            else
            {
                var worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += (o, ea) =>
                {
                    try
                    {
                        // Exceptions are caught inside the worker and the message box is raised
                        // through the Dispatcher because it must be created on the UI thread;
                        // RunWorkerCompleted still runs afterwards and clears the adorner.
                        LoadCustomerBackups();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogMessage(ex.ToString(), "", "cmbType_SelectionChanged");
                        Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show(ex.Message, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                        });
                    }
                };
                // RunWorkerCompleted is raised on the thread that started the worker, here the UI
                // thread, so controls are touched directly.
                worker.RunWorkerCompleted += (o, ea) =>
                {
                    loadingControl.IsAdornerVisible = false;
                    this.cmbBackup.IsEnabled = true;
                };

                loadingControl.IsAdornerVisible = true;
                // cmbBackup stays disabled while its list is being replaced so no backup can be
                // chosen from a stale list.
                this.cmbBackup.IsEnabled = false;
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Builds the local backup list: Name shows the backup name plus its creation time for
        /// display, while Version keeps the bare name.
        /// </summary>
        private void LoadData()
        {
            BackupRestoreRepository backupRepo = new BackupRestoreRepository();
            List<BackupModel> models = new List<BackupModel>();
            foreach (Backup b in backupRepo.GetAllBackups())
            {
                // The format gives a two-digit month, day and year followed by a 12-hour time with
                // AM or PM.
                models.Add(new BackupModel {  Id = b.Id, Name = b.Name + " - " + string.Format("{0:MM/dd/yy hh:mm tt}", b.CreatedDate), Notes = b.Notes, Version = b.Name, CreatedDateStr = string.Format("{0:MM/dd/yy hh:mm tt}", b.CreatedDate) });
            }
            // The placeholder row has Id -1, which cmbBackup_SelectionChanged treats as no
            // selection.
            models.Insert(0, new BackupModel { Id = -1, Name = "Please Select", Notes = "", Version = "", CreatedDateStr = "" });
            this.cmbBackup.ItemsSource = models;
            // Setting index 0 raises cmbBackup_SelectionChanged with the placeholder, which hides
            // the results.
            this.cmbBackup.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs on a worker thread; the service returns the customer's backup list as JSON in
        /// Message, which is split into General and Site lists.
        /// </summary>
        private void LoadCustomerBackups()
        {
            BackupHelper backupHelper = new BackupHelper();
            ServiceResponse serviceResponse = backupHelper.GetConfigurationSettings(Config.License.CustomerId);
            if (!serviceResponse.IsSucceeded)
            {
                // A failed call returns without touching cmbBackup, so it keeps whatever items it
                // had before.
                return;
            }

            var lstBackups = Newtonsoft.Json.JsonConvert.DeserializeObject<List<BackupModel>>(serviceResponse.Message.ToString());
            foreach (BackupModel b in lstBackups)
            {
                b.CreatedDateStr = string.Format("{0:MM/dd/yy hh:mm tt}", b.CreatedDate);
            }
            // A backup whose BackupType is blank goes into both lists; for example one Site, one
            // General and one untyped backup give two entries in each list.
            List<BackupModel> lstSiteBackups = lstBackups.Where(p => string.IsNullOrWhiteSpace(p.BackupType) || p.BackupType == BackupType.Site.ToString()).ToList();
            List<BackupModel> lstGeneralBackups = lstBackups.Where(p => string.IsNullOrWhiteSpace(p.BackupType) || p.BackupType == BackupType.General.ToString()).ToList();
            foreach (BackupModel b in lstSiteBackups)
            {
                // Version is taken from Name before the date suffix is appended.
                b.Version = b.Name;
                b.Name = b.Name + " - " + b.CreatedDateStr;
            }
            foreach (BackupModel b in lstGeneralBackups)
            {
                b.Version = b.Name;
                b.Name = b.Name + " - " + b.CreatedDateStr;
            }

            lstSiteBackups.Insert(0, new BackupModel { Id = -1, Name = "Please Select", Notes = "", Version = "", CreatedDateStr = "" });
            lstGeneralBackups.Insert(0, new BackupModel { Id = -1, Name = "Please Select", Notes = "", Version = "", CreatedDateStr = "" });

            // ItemsSource can only be set on the UI thread; the list is chosen from cmbType's
            // value at that moment, and any value other than General or Site leaves the items
            // unchanged but still resets the selection to index 0.
            this.Dispatcher.Invoke(() =>
            {
                if (this.cmbType.SelectedValue.ToString() == "General")
                {
                    this.cmbBackup.ItemsSource = lstGeneralBackups;
                }
                else if (this.cmbType.SelectedValue.ToString() == "Site")
                {
                    this.cmbBackup.ItemsSource = lstSiteBackups;
                }

                this.cmbBackup.SelectedIndex = 0;
            });
        }

        /// <summary>
        /// Loads the chosen backup's formulas and classes into the grids.
        /// </summary>
        private void cmbBackup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cmbBackup.SelectedValue == null)
            {
                return;
            }

            int id = Convert.ToInt32(this.cmbBackup.SelectedValue);
            // Id -1 is the placeholder row and 0 is treated the same way, hiding results instead
            // of loading.
            if (id == -1 || id == 0)
            {
                spResults.Visibility = btnExtract.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }
            // The source type is read here on the UI thread because the worker below cannot read
            // controls.
            string type = this.cmbType.SelectedValue.ToString();

            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                BackupRestoreRepository backupRepository = new BackupRestoreRepository();
                List<BackupData> backupData = new List<BackupData>();

                if (type == "Local")
                {
                    backupData = backupRepository.GetBackupDataByBackupId(id);
                }
                else
                {
                    BackupHelper backupHelper = new BackupHelper();
                    ServiceResponse serviceResponse = backupHelper.DownloadConfigurationSettings(id);
                    // The remote path yields the same BackupData rows, deserialized from the
                    // service response JSON.
                    backupData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<BackupData>>(serviceResponse.Message.ToString());
                }
                // New collections are built on the worker and bound to the grids only in the
                // Dispatcher call below.
                Formulas = new ObservableCollection<FormulaModel>();
                Classes = new ObservableCollection<EvlaViaClassModel>();

                // The repository is asked for the backup's "Formula" and "EvlaViaClass" tables as
                // entity lists.
                List<Formula> lstFormulas = backupRepository.PopulateTable(backupData, (new Formula()).GetType(), "Formula").Cast<Formula>().ToList();
                List<EvlaViaClass> lstEvlaViaClasses = backupRepository.PopulateTable(backupData, (new EvlaViaClass()).GetType(), "EvlaViaClass").Cast<EvlaViaClass>().ToList();

                foreach (Formula item in lstFormulas)
                {
                    ConfigFormulaType config;
                    EvlaViaCentralFormulaType ship;
                    ConsolidationFormulaType consolidate;
                    ActionFormulaType action;
                    string categoryName = "";
                    // The category string is tried against four enums in this order and the first
                    // that parses supplies its description; if none parses the name stays empty.
                    // Enum.TryParse also accepts numeric strings, so "3" would match
                    // ConfigFormulaType.
                    if (Enum.TryParse(item.FormulaCategoryType, out config))
                    {
                        categoryName = EnumHelper.GetEnumDescription(config);
                    }
                    else if (Enum.TryParse(item.FormulaCategoryType, out ship))
                    {
                        categoryName = EnumHelper.GetEnumDescription(ship);
                    }
                    else if (Enum.TryParse(item.FormulaCategoryType, out consolidate))
                    {
                        categoryName = EnumHelper.GetEnumDescription(consolidate);
                    }
                    else if (Enum.TryParse(item.FormulaCategoryType, out action))
                    {
                        categoryName = EnumHelper.GetEnumDescription(action);
                    }

                    // BooleanFlag is not set here, so newly loaded rows start unchecked.
                    Formulas.Add(new FormulaModel { Id = item.Id, Name = item.Name, Description = item.Description,
                        FormulaText = item.FormulaText, IsEvlaVia = item.IsEvlaVia, DataType = item.DataType,
                        FormulaCategory_Id = item.FormulaCategory_Id, FormulaType = item.FormulaType, DetailObjectType = item.DetailObjectType,
                        CopiedFormulaType = item.CopiedFormulaType, FormulaOrder = item.FormulaOrder, DataSourceId = item.DataSourceId,
                        ProgramName = item.ProgramName, FormulaCategoryType = item.FormulaCategoryType, CategoryName = categoryName,
                        ReturnFormat = item.ReturnFormat, IsEnabled = item.IsEnabled
                    });
                }

                foreach (EvlaViaClass item in lstEvlaViaClasses)
                {
                    Classes.Add(new EvlaViaClassModel { Id = item.Id, ClassName = item.ClassName, SourceCode = item.SourceCode, Folder_Id = item.Folder_Id});
                }

                // The grids are bound on the UI thread once both collections are complete.
                this.Dispatcher.Invoke(() =>
                {
                    spResults.Visibility = System.Windows.Visibility.Visible;
                    formulasDataGrid.ItemsSource = Formulas;
                    classesDataGrid.ItemsSource = Classes;
                });
            };
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spResults.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            // The results panel is disabled while loading so no checkbox changes a collection that
            // is being replaced.
            spResults.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Opens the formula viewer modally with its edit and copy icons hidden, so a backup
        /// formula can only be viewed from here.
        /// </summary>
        private void imgView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Formula item = (sender as System.Windows.Controls.Image).DataContext as Formula;

            FormulaViewerWindow viewer = new FormulaViewerWindow(item);
            viewer.imgEditFormula.Visibility = viewer.imgCopyFormula.Visibility = System.Windows.Visibility.Collapsed;
            viewer.Owner = System.Windows.Window.GetWindow(this);
            viewer.ShowDialog();
        }

        /// <summary>
        /// Select-all for the formula grid: sets every formula's flag to the header checkbox state,
        /// then recomputes the extract button.
        /// </summary>
        private void CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox chkSelectAll = (System.Windows.Controls.CheckBox)sender;
            foreach (var item in Formulas)
            {
                // The cast to bool requires IsChecked to be non-null, so the checkbox must not be
                // three-state.
                item.BooleanFlag = (bool)chkSelectAll.IsChecked;
            }
            // The rule shared by all four checkbox handlers: btnExtract is visible exactly when at
            // least one formula or class is flagged.
            if (Formulas.Count(p => p.BooleanFlag) == 0 && Classes.Count(p => p.BooleanFlag) == 0)
            {
                btnExtract.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnExtract.Visibility = System.Windows.Visibility.Visible;
            }
            // Refreshes the grid so the row checkboxes redraw with the flags changed above.
            formulasDataGrid.Items.Refresh();
        }

        private void chkSelect_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox chkSelect = (System.Windows.Controls.CheckBox)sender;

            System.Windows.Controls.CheckBox box = (sender as System.Windows.Controls.CheckBox);

            // Tie the checkbox back to the underlying row for our update.
            FormulaModel formula = (box.DataContext as FormulaModel);
            // Flagging the row is what btnExtract_Click later reads; the grid's checkbox alone is
            // not consulted.
            formula.BooleanFlag = (bool)chkSelect.IsChecked;

            if (Formulas.Count(p => p.BooleanFlag) == 0 && Classes.Count(p => p.BooleanFlag) == 0)
            {
                btnExtract.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnExtract.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Copies the flagged formulas, their documents and the flagged classes from the chosen
        /// backup into the live repositories.
        /// </summary>
        private void btnExtract_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            FormulaDocumentRepository formulaDocumentRepository = new FormulaDocumentRepository();
            BackupRestoreRepository backupRepository = new BackupRestoreRepository();
            FormulaRepository formulaRepository = new FormulaRepository();
            EvlaViaClassRepository evlaViaClassRepository = new EvlaViaClassRepository();

            // Selection values are captured on the UI thread before the worker starts.
            int backupId = Convert.ToInt32(this.cmbBackup.SelectedValue);
            string name = (this.cmbBackup.SelectedItem as BackupModel).Version;
            string type = this.cmbType.SelectedValue.ToString();

            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                // The backup's rows are loaded again rather than taken from the grid models, so
                // the full stored entities are inserted.
                List<BackupData> backupData = new List<BackupData>();

                if (type == "Local")
                {
                    backupData = backupRepository.GetBackupDataByBackupId(backupId);
                } 
                else
                {
                    BackupHelper backupHelper = new BackupHelper();
                    ServiceResponse serviceResponse = backupHelper.DownloadConfigurationSettings(backupId);
                    backupData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<BackupData>>(serviceResponse.Message.ToString());
                }

                List<Formula> lstFormulas = backupRepository.PopulateTable(backupData, (new Formula()).GetType(), "Formula").Cast<Formula>().ToList();
                // FormulaDocument rows are linked to formulas through Formula_Id, and are loaded
                // so they can follow their formula.
                List<FormulaDocument> lstFormulaDocuments = backupRepository.PopulateTable(backupData, (new FormulaDocument()).GetType(), "FormulaDocument").Cast<FormulaDocument>().ToList();
                List<EvlaViaClass> lstEvlaViaClasses = backupRepository.PopulateTable(backupData, (new EvlaViaClass()).GetType(), "EvlaViaClass").Cast<EvlaViaClass>().ToList();

                // ToList takes a snapshot of the flagged rows before any inserts run.
                foreach (var formula in Formulas.Where(p => p.BooleanFlag).ToList())
                {
                    // Each flagged row is matched by Id to the full Formula entity from the
                    // backup.
                    Formula item = lstFormulas.FirstOrDefault(p => p.Id == formula.Id);
                    // The copy gets an "_ExtractFormula" suffix and is inserted disabled.
                    item.Name = item.Name + "_ExtractFormula";
                    // Documents are detached from the formula and inserted separately below.
                    item.FormulaDocuments = null;
                    item.IsEnabled = false;
                    formulaRepository.Insert(item);

                    // Documents are selected by the backup's formula Id, then each is re-pointed
                    // at item.Id as read after Insert, so they follow whatever Id the inserted
                    // formula now carries.
                    foreach (FormulaDocument doc in lstFormulaDocuments.Where(p => p.Formula_Id == formula.Id).ToList())
                    {
                        doc.Formula_Id = item.Id;
                        formulaDocumentRepository.Insert(doc);
                    }
                }

                foreach (var evlaViaClass in Classes.Where(p => p.BooleanFlag).ToList())
                {
                    EvlaViaClass evlaViaClass1 = lstEvlaViaClasses.FirstOrDefault(p => p.Id == evlaViaClass.Id);
                    // Class copies get an "_ExtractClass" suffix and a Folder_Id of 0 before
                    // insert.
                    evlaViaClass1.ClassName = evlaViaClass1.ClassName + "_ExtractClass";
                    evlaViaClass1.Folder_Id = 0;
                    evlaViaClassRepository.Insert(evlaViaClass1);
                }
            };
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spResults.IsEnabled = true;

                // ea.Error holds any exception thrown in DoWork; when it is null the success
                // message is shown instead.
                EvlaViaMessageBox.Show(ea.Error == null ? "Backup has been successfully extracted." : ea.Error.Message);
            };

            loadingControl.IsAdornerVisible = true;
            spResults.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Opens the class viewer modally with a new EvlaViaClass built from the grid row's fields.
        /// </summary>
        private void imgClassView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            EvlaViaClassModel item = (sender as System.Windows.Controls.Image).DataContext as EvlaViaClassModel;
            ClassViewerWindow viewer = new ClassViewerWindow(new EvlaViaClass { Id = item.Id, ClassName = item.ClassName, SourceCode = item.SourceCode, Folder_Id = item.Folder_Id });
            viewer.Owner = System.Windows.Window.GetWindow(this);
            viewer.ShowDialog();
        }

        /// <summary>
        /// Per-row checkbox for a class: sets that class's flag, then recomputes the extract button
        /// from both collections.
        /// </summary>
        private void chkClassSelect_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox chkSelect = (System.Windows.Controls.CheckBox)sender;

            System.Windows.Controls.CheckBox box = (sender as System.Windows.Controls.CheckBox);

            // Tie the checkbox back to the underlying row for our update.
            EvlaViaClassModel evlaViaClass = (box.DataContext as EvlaViaClassModel);
            evlaViaClass.BooleanFlag = (bool)chkSelect.IsChecked;

            if (Formulas.Count(p => p.BooleanFlag) == 0 && Classes.Count(p => p.BooleanFlag) == 0)
            {
                btnExtract.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnExtract.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Select-all for the class grid: sets every class's flag to the header state, recomputes
        /// the extract button and refreshes the grid so the row checkboxes redraw.
        /// </summary>
        private void CheckBox_Checked_1(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox chkSelectAll = (System.Windows.Controls.CheckBox)sender;
            foreach (var item in Classes)
            {
                item.BooleanFlag = (bool)chkSelectAll.IsChecked;
            }
            if (Formulas.Count(p => p.BooleanFlag) == 0 && Classes.Count(p => p.BooleanFlag) == 0)
            {
                btnExtract.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnExtract.Visibility = System.Windows.Visibility.Visible;
            }
            classesDataGrid.Items.Refresh();
        }
    }
}
