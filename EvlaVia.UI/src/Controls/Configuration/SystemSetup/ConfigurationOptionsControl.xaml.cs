/*
 * Builds a settings page that loads operator options, the screen automation choice, the
 * configuration password and a paged list of independent thread schedules into its controls, then
 * writes them back when the host window's save image is clicked. On load it takes over the parent
 * window's title label, loading adorner and save image, fills the config mode combo, binds the
 * formula picker and fetches customer groups on a background worker. A save passes a shared-mode
 * confirmation and, when configuration access is not granted, a password dialog. It then copies
 * control values into the shared settings object and persists the thread list. If the mode combo
 * was unlocked and its mode or group differs, it switches modes on a background worker that calls
 * the license service and reloads everything. The thread editor shows one list entry at a time,
 * and each navigation writes the visible entry back to the list before moving.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Licensing;
using EvlaVia.Syspro.Library;
using EvlaVia.UI.Controls.Shared;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using EvlaViaSettings = EvlaVia.Configuration.Config;

namespace EvlaVia.UI.Controls.Configuration.SystemSetup
{
    /// <summary>
    /// Interaction logic for ConfigurationOptionsControl.xaml
    /// </summary>
    public partial class ConfigurationOptionsControl : UserControl
    {
        /// <summary>
        /// Every independent thread being edited; the form shows only the entry at currentIndex,
        /// and form edits reach the list only through UpdateIndenpendentThreadList.
        /// </summary>
        List<IndependentThread> lstIndependentThreads = new List<IndependentThread>();
        /// <summary>
        /// Zero-based position of the displayed thread; add, delete and the arrows keep it between
        /// 0 and Count - 1.
        /// </summary>
        int currentIndex = 0;

        /// <summary>
        /// Replaced in UserControl_Loaded by the host window's element of the same name; this
        /// initial instance stays only when the control has no window.
        /// </summary>
        private AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// Replaced on load by the window's btnSave image, whose MouseDown starts a save; kept so
        /// Unloaded can detach that handler again.
        /// </summary>
        private Image img = new Image();

        /// <summary>
        /// Only builds the XAML tree; values are filled in later by UserControl_Loaded, once the
        /// host window can be found.
        /// </summary>
        public ConfigurationOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies stored threads and global settings into the controls; SaveSettings_DoWork calls
        /// it again after a mode switch to show the new mode's values.
        /// </summary>
        private void LoadSettings()
        {
            IndependentThreadRepository independentThreadRepository = new IndependentThreadRepository();
            // GetAll replaces the whole list while currentIndex is kept;
            // LoadIndependantThreadFromList shows nothing when the index falls outside the new
            // list.
            lstIndependentThreads = independentThreadRepository.GetAll();

            // An empty repository still yields one blank entry, so the editor always has something
            // at index 0 to display and edit.
            if (lstIndependentThreads.Count == 0)
                AddNew();
            else
                LoadIndependantThreadFromList();

            chkConvertEnterToTabOnShipStation.IsChecked = EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.ConvertEnterToTabonShipStation;
            chkAllowPostalCodeMapping.IsChecked = EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.AllowPostalcodeMapping;
            chkWarningForUnmatchedPostalCodes.IsChecked = EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.IsWarningForUnmatchedPostalCodes;
            chkVoider.IsChecked = EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.IsVoider;
            chkERPVoider.IsChecked =EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.IsERPVoider;
            // Called directly because setting IsChecked to the value it already has raises no
            // Checked event, and the interval panel must still match the loaded value.
            chkVoider_Checked(null, null);
            txtVoidRoutineInterval.Text = EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.VoidRoutineInterval;
            chkClearCacheIf.IsChecked = EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.IsClearCache;
            txtPassword.Password = EvlaViaSettings.SystemSetup.AdminOptions.PasswordControl.Password;

            cmbScreenAutomationAPI.Text = EvlaViaSettings.SystemSetup.AdminOptions.ScreenAutomationAPI;
            chkEnableIndependentThread.IsChecked = EvlaViaSettings.SystemSetup.AdminOptions.IsIndependentThreadEnable;
            // Same reason as above: syncs the thread panel and its add/delete images with the
            // loaded flag.
            chkEnableIndependentThread_Checked(null, null);
        }

        /// <summary>
        /// Validation runs first and returns before any setting is touched. Thread fields are
        /// checked only when the feature is enabled and the visible entry is scheduled.
        /// </summary>
        private void SaveSettings()
        {
            // Independent Thread
            if (chkEnableIndependentThread.IsChecked.Value)
            {
                if (chkscheduled.IsChecked.Value)
                {
                    if (!IsIndependentThreadValidate())
                        return;
                }
            }

            // The (bool) casts read the nullable IsChecked of each box and copy it into the shared
            // settings object along with the text and password values below.
            EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.ConvertEnterToTabonShipStation = (bool)chkConvertEnterToTabOnShipStation.IsChecked;
            EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.AllowPostalcodeMapping = (bool)chkAllowPostalCodeMapping.IsChecked;
            EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.IsWarningForUnmatchedPostalCodes = (bool)chkWarningForUnmatchedPostalCodes.IsChecked;
            EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.IsERPVoider = (bool)chkERPVoider.IsChecked;
            EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.IsVoider = (bool)chkVoider.IsChecked;
            EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.IsClearCache = (bool)chkClearCacheIf.IsChecked;
            EvlaViaSettings.SystemSetup.AdminOptions.OperatorOptions.VoidRoutineInterval = txtVoidRoutineInterval.Text;
            EvlaViaSettings.SystemSetup.AdminOptions.PasswordControl.Password = txtPassword.Password;
            EvlaViaSettings.SystemSetup.AdminOptions.ScreenAutomationAPI = cmbScreenAutomationAPI.Text;
            EvlaViaSettings.SystemSetup.AdminOptions.IsIndependentThreadEnable = chkEnableIndependentThread.IsChecked.Value;
            
            // The thread list is written only while the feature is enabled.
            // UpdateIndenpendentThreadList first pulls the visible entry's edits, because the
            // other entries were captured when the user navigated away from them.
            IndependentThreadRepository independentThreadRepository = new IndependentThreadRepository();
            if (chkEnableIndependentThread.IsChecked.Value)
            {
                UpdateIndenpendentThreadList();
                independentThreadRepository.UpdateAll(lstIndependentThreads);
            }

            // groupId stays 0 when no group is selected or its value is not an integer.
            int groupId = 0;
            if(cmbGroups.SelectedValue != null)
            {
                int.TryParse(cmbGroups.SelectedValue.ToString(), out groupId);
            }

            // The mode branch runs only after imgEditConfig unlocked the combo. Example: the
            // stored mode is Group with GroupId 3 and the user picks group 5, so the worker
            // starts; the same mode and group, or a locked combo, goes straight to the success
            // message.
            if (cmbConfigMode.IsEnabled)
            {
                if (EvlaViaSettings.License.CustomerPC.ConfigMode != cmbConfigMode.SelectedValue.ToString() ||
                    ((cmbConfigMode.SelectedValue.ToString() == ConfigMode.Group.ToString()) && (EvlaViaSettings.License.CustomerPC.GroupId != groupId))
                   )
                {
                    // Group mode cannot be saved without a group, so this returns before the
                    // worker starts.
                    if(cmbConfigMode.SelectedValue.ToString() == ConfigMode.Group.ToString() && cmbGroups.SelectedValue == null)
                    {
                        EvlaViaMessageBox.Show("Please select any group", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }

                    // The worker reports success or failure itself; the completion handler only
                    // hides the adorner, which is shown just before RunWorkerAsync.
                    var worker = new BackgroundWorker();

                    worker.DoWork += SaveSettings_DoWork;

                    worker.RunWorkerCompleted += delegate (object o,
                        RunWorkerCompletedEventArgs ea)
                    {
                        loadingControl.IsAdornerVisible = false;
                    };

                    loadingControl.IsAdornerVisible = true;
                    worker.RunWorkerAsync();
                }
                else
                {
                    EvlaViaMessageBox.Show("Configuration Options has saved successfully.");
                }                    
            }
            else
            {
                EvlaViaMessageBox.Show("Configuration Options has saved successfully.");
            }
        }
        
        /// <summary>
        /// Runs on a background thread, so each read or write of a control goes through
        /// Dispatcher.Invoke. It checks whether settings already exist for the target mode and
        /// group and asks whether to overwrite them. It then records the new mode with the license
        /// service and, only if that succeeds, updates the local license record and reloads the
        /// settings and the form.
        /// </summary>
        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Filled inside the dispatcher lambda; Invoke is synchronous, so both hold the UI
                // values before the lookup below.
                string selectedMode = "";
                int groupId = 0;
                Dispatcher.Invoke(() =>
                {
                    selectedMode = cmbConfigMode.SelectedValue.ToString();
                    if (selectedMode == ConfigMode.Group.ToString())
                    {
                        int.TryParse(cmbGroups.SelectedValue.ToString(), out groupId);
                    }
                });

                // Example: switching to Site when Site settings already exist prompts
                // Yes/No/Cancel; when none exist, the current settings are saved for the new mode
                // with false as the second argument.
                if (EvlaViaSettings.GetSettingsByMode(selectedMode, groupId).Count > 0)
                {
                    // Stays None if the dialog produces no result, which is handled the same as
                    // Cancel.
                    MessageBoxResult mssge = MessageBoxResult.None;
                    var msg = "Settings for " + selectedMode + " Mode already exists. Do you want to overwrite " + selectedMode + " settings with " + EvlaViaSettings.License.CustomerPC.ConfigMode + " settings?" + Environment.NewLine + Environment.NewLine +

                         "Click 'Yes' to overwrite " + selectedMode + " settings with " + EvlaViaSettings.License.CustomerPC.ConfigMode + " settings." + Environment.NewLine +

                         "Click 'No' to keep " + selectedMode + " settings and update only the Config Mode.";

                    Dispatcher.Invoke(() =>
                    {
                        mssge = EvlaViaMessageBox.Show(msg, "Confirm Changes", MessageBoxButton.YesNoCancel, MessageBoxImage.Asterisk);
                    });

                    // Cancel or no answer puts the combo back on the stored mode and stops. No
                    // skips the settings save but still falls through and changes the mode below.
                    if (mssge == MessageBoxResult.Cancel || mssge == MessageBoxResult.None)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            cmbConfigMode.SelectedValue = EvlaViaSettings.License.CustomerPC.ConfigMode;
                        });
                        return;
                    }
                    else if (mssge == MessageBoxResult.Yes)
                    {
                        // true marks the overwrite the user just confirmed.
                        EvlaViaSettings.SaveSettingsByMode(selectedMode, true, groupId);
                    }

                }
                else
                {
                    EvlaViaSettings.SaveSettingsByMode(selectedMode, false, groupId);
                }

                // The new mode goes to the license service before any local state changes, so a
                // failed call leaves CustomerPC as it was.
                var licenseManager = new EvlaVia.Helpers.Licensing.LicenseManager();
                var result = licenseManager.SaveConfigMode(new CustomerPC()
                {
                    Id = EvlaViaSettings.License.CustomerPC.Id,
                    ConfigMode = selectedMode,
                    GroupId = groupId,
                });

                if (!result.IsSucceeded)
                {
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(result.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    });
                    return;
                }

                // Local license state is updated only after the service accepted the change.
                EvlaViaSettings.License.CustomerPC.ConfigMode = selectedMode;

                //Save CustomerPC group into customer pc
                if (selectedMode == ConfigMode.Group.ToString())
                {
                    EvlaViaSettings.License.CustomerPC.GroupId = groupId;
                }                
                // Reloads the settings for the new mode, then refills the controls on the UI
                // thread so the form shows those values.
                EvlaViaSettings.LoadSettings();
                
                Dispatcher.Invoke(() =>
                {
                    LoadSettings();
                    EvlaViaMessageBox.Show("Configuration Options has saved successfully.");
                });
            }
            catch(Exception ex)
            {
                // Failures are logged with the method name and shown to the user; the completion
                // handler still hides the adorner.
                LogHelper.LogMessage(ex.ToString(), "", "SaveSettings_DoWork");
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                });
            }
        }

        /// <summary>
        /// Checks only the thread on screen, in the order formula, start time, end time and
        /// interval. The first failure shows a message, focuses the control and returns false. A
        /// time counts as missing if either its hour part or its AM/PM part is empty.
        /// </summary>
        private bool IsIndependentThreadValidate()
        {
            if (cbxFormula.GetValueFromSelectedHierarchy().Trim() == string.Empty)
            {
                EvlaViaMessageBox.Show("Please select Formula", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                cbxFormula.Focus();
                return false;
            }

            if (cmbStartTime.Text == "" || cmbStartTimeAMPM.Text == "")
            {
                EvlaViaMessageBox.Show("Please select Start Time", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                cmbStartTime.Focus();
                return false;
            }

            if (cmbEndTime.Text == "" || cmbEndTimeAMPM.Text == "")
            {
                EvlaViaMessageBox.Show("Please select End Time", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                cmbEndTime.Focus();
                return false;
            }

            if (txtInterval.Text == "")
            {
                EvlaViaMessageBox.Show("Please enter interval", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtInterval.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Without a host window nothing is wired or loaded. The named window elements are cast and
        /// used directly, so the window must supply lblPageTitle, loadingControl and btnSave.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);

            if (window is null)
                return;

            var lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;

            img = window.FindName("btnSave") as System.Windows.Controls.Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;

            lblPageTitle.Content = "Software Configuration";

            // site is null when no site matches the PC's site id, leaving the Site entry with a
            // null display key.
            var site = EvlaViaSettings.License.CustomerSites.FirstOrDefault<CustomerSite>(p => p.CustomerSiteId == EvlaViaSettings.License.CustomerPC.CustomerSiteId);

            // Value holds the mode name that SelectedValue is compared with against ConfigMode
            // names elsewhere; Key holds the display text.
            List<EvlaViaSetting> lstConfigurationAccessType = new List<EvlaViaSetting>();
            lstConfigurationAccessType.Add(new EvlaViaSetting { Value = "Company", Key = EvlaViaSettings.License.CompanyName });
            lstConfigurationAccessType.Add(new EvlaViaSetting { Value = "Site", Key = site?.SiteName });
            lstConfigurationAccessType.Add(new EvlaViaSetting { Value = "PC", Key = "PC Specific" });
            lstConfigurationAccessType.Add(new EvlaViaSetting { Value = "Group", Key = "Group Specific" });

            cmbConfigMode.ItemsSource = lstConfigurationAccessType;
            cmbConfigMode.SelectedValue = EvlaViaSettings.License.CustomerPC.ConfigMode;


            // Limits the picker to config-option formulas returning void, with the filter
            // properties set before Bind is called.
            cbxFormula.IsDisplayFormulaOnly = true;
            cbxFormula.IsDisplayStaticValues = false;
            cbxFormula.FormulaCategoryType = ActionFormulaType.ConfigOptions.ToString();
            cbxFormula.FormulaReturnType = typeof(void);
            cbxFormula.Bind();

            // Group loading runs in the background; an exception thrown in Worker_DoWork arrives
            // as ea.Error and is logged and shown.
            var worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += delegate (object o,
                RunWorkerCompletedEventArgs ea)
            {
                loadingControl.IsAdornerVisible = false;
                if (ea.Error != null)
                {
                    LogHelper.LogMessage(ea.Error.ToString(), "", "Worker_DoWork");
                    EvlaViaMessageBox.Show(ea.Error.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            };

            loadingControl.IsAdornerVisible = true;
            worker.RunWorkerAsync();

            // Runs on the UI thread right after the worker starts, without waiting for groups, and
            // after the formula picker is bound, so stored formula names can be selected in it.
            LoadSettings();
        }

        /// <summary>
        /// In PC mode the group list is not refetched and the cached CustomerGroups are bound.
        /// Otherwise, a successful response's message is parsed as JSON into the group list, and a
        /// failed response keeps the previous list.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (EvlaViaSettings.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                var licenseManager = new EvlaVia.Helpers.Licensing.LicenseManager();
                ServiceResponse groupResponse = licenseManager.GetCustomerGroups(new Common.Models.Licensing.CustomerSite() { CustomerId = EvlaViaSettings.License.CustomerId });

                if (groupResponse.IsSucceeded)
                {
                    EvlaViaSettings.License.CustomerGroups = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomerGroupModel>>(groupResponse.Message.ToString());
                }
            }

            // Binding happens on the UI thread because this method runs on the worker thread.
            this.Dispatcher.Invoke(() =>
            {
                cmbGroups.ItemsSource = EvlaViaSettings.License.CustomerGroups;
                cmbGroups.SelectedValue = EvlaViaSettings.License.CustomerPC.GroupId;
            });
        }

        /// <summary>
        /// Gates the save. In any shared mode the user must confirm that the change affects every
        /// PC in that mode; then, without configuration access, the password dialog must return
        /// true. Closing that dialog returns null, which also cancels.
        /// </summary>
        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaViaSettings.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                MessageBoxResult mssge = EvlaViaMessageBox.Show(
                            "Any changes you make will apply to all PCs using " + EvlaViaSettings.License.CustomerPC.ConfigMode + " Mode within this " + EvlaViaSettings.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine +

                             "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk
                        );

                if (mssge != MessageBoxResult.Yes)
                    return;
            }

            if (!EvlaViaSettings.IsConfigurationAccess)
            {
                PasswordProtectionWindow window = new PasswordProtectionWindow("CustomerCofig");

                var dlgResult= window.ShowDialog();
                if (dlgResult != null)
                {
                    if (!dlgResult.Value)
                        return;
                }
                else
                {
                    return;
                }
            }
            SaveSettings();
        }

        /// <summary>
        /// Detaches from the window's shared save image so a later click no longer reaches this
        /// page.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        /// <summary>
        /// Drops any typed text that Utils.IsTextAllowed rejects by marking the input handled.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }

        /// <summary>
        /// The void interval label and panel are enabled only while the voider box is checked.
        /// </summary>
        private void chkVoider_Checked(object sender, RoutedEventArgs e)
        {
            lblRoutineInterval.IsEnabled = spInterval.IsEnabled = (bool)chkVoider.IsChecked;
        }

        /// <summary>
        /// Appends a blank entry. IntervalInHrsMins -1 is shown as empty text by
        /// LoadIndependantThreadFromList, and IsScheduled keeps its default.
        /// </summary>
        void AddNew()
        {
            IndependentThread independentThread = new IndependentThread();
            independentThread.FormulaName = "";
            independentThread.StartTime = "";
            independentThread.EndedTime = "";
            independentThread.IntervalInHrsMins = -1;
            independentThread.IsExcludeWeekend = false;
            lstIndependentThreads.Add(independentThread);
        }

        /// <summary>
        /// Shows the entry at currentIndex. The heading is 1-based: index 0 of 3 reads "INDEPENDENT
        /// THREAD 1 of 3".
        /// </summary>
        void LoadIndependantThreadFromList()
        {
            if (currentIndex >= lstIndependentThreads.Count)
                return;

            IndependentThread independentThread = lstIndependentThreads[currentIndex];

            lblIndependentThreadHeading.Content = "INDEPENDENT THREAD " + (currentIndex + 1) + " of " + lstIndependentThreads.Count;
            cbxFormula.SetSelectedItemFromValue(independentThread.FormulaName);
            chkscheduled.IsChecked = independentThread.IsScheduled;
            // Clears all time fields first, so a stored time without a space leaves them empty.
            cmbStartTimeAMPM.Text = cmbEndTimeAMPM.Text = cmbEndTime.Text = cmbStartTime.Text = "";
            // Times are stored as "hour AMPM". For example, "9:00 AM" splits into "9:00" and "AM".
            // The " " saved from empty fields splits into two empty strings, while "" gives one
            // part and is skipped.
            var timeListStart = independentThread.StartTime.Split(' ');
            if (timeListStart.Length > 1)
            {
                cmbStartTime.Text = timeListStart[0];
                cmbStartTimeAMPM.Text = timeListStart[1];
            }

            var timeListEnd = independentThread.EndedTime.Split(' ');
            if (timeListEnd.Length > 1)
            {
                cmbEndTime.Text = timeListEnd[0];
                cmbEndTimeAMPM.Text = timeListEnd[1];
            }

            // An Interval other than these three leaves the radio buttons as they were.
            if (independentThread.Interval == "Hours")
                rbHours.IsChecked = true;
            else if (independentThread.Interval == "Mins")
                rbMins.IsChecked = true;
            else if (independentThread.Interval == "Secs")
                rbSec.IsChecked = true;

            if (independentThread.IntervalInHrsMins == -1)
                txtInterval.Text = "";
            else
                txtInterval.Text = Convert.ToString(independentThread.IntervalInHrsMins);

            chkExculdeWeekend.IsChecked = independentThread.IsExcludeWeekend;

            EnabledDisabledPaging();
        }

        /// <summary>
        /// Both arrows start disabled and are re-enabled by position; with a single entry both stay
        /// disabled.
        /// </summary>
        void EnabledDisabledPaging()
        {
            imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-disabled.png"));
            imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-disabled.PNG"));


            if (currentIndex > 0)
                imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control.png"));

            if (currentIndex < (lstIndependentThreads.Count - 1))
                imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control.PNG"));
        }

        /// <summary>
        /// Copies the form into the entry at currentIndex. Interval text that is not an integer,
        /// such as empty, keeps the previous IntervalInHrsMins, so a blank entry stays at -1. With
        /// no radio button checked, Interval is left unchanged.
        /// </summary>
        void UpdateIndenpendentThreadList()
        {
            if (currentIndex >= lstIndependentThreads.Count)
                return;

            IndependentThread independentThread = lstIndependentThreads[currentIndex];

            independentThread.FormulaName = cbxFormula.GetValueFromSelectedHierarchy();
            independentThread.IsScheduled = (bool)chkscheduled.IsChecked;
            independentThread.StartTime = cmbStartTime.Text + " " + cmbStartTimeAMPM.Text;
            independentThread.EndedTime = cmbEndTime.Text + " " + cmbEndTimeAMPM.Text;
            if (rbHours.IsChecked.Value)
                independentThread.Interval = "Hours";
            else if (rbMins.IsChecked.Value)
                independentThread.Interval = "Mins";
            else if (rbSec.IsChecked.Value)
                independentThread.Interval = "Secs";

            int intOut;
            if (int.TryParse(txtInterval.Text, out intOut))
                independentThread.IntervalInHrsMins = intOut;
            independentThread.IsExcludeWeekend = chkExculdeWeekend.IsChecked.Value;
        }

        /// <summary>
        /// The visible entry is validated when it is scheduled, then stored before a blank entry is
        /// appended and shown as the new last item.
        /// </summary>
        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (chkEnableIndependentThread.IsChecked.Value)
            {
                if (chkscheduled.IsChecked.Value)
                {
                    if (!IsIndependentThreadValidate())
                        return;
                }
            }
            
            UpdateIndenpendentThreadList();
            AddNew();
            currentIndex = lstIndependentThreads.Count - 1;
            LoadIndependantThreadFromList();
        }

        /// <summary>
        /// After confirmation, the entry is removed from the repository by Id and from the list. An
        /// empty list gets a fresh blank entry. Deleting the last item moves the index back: with 3
        /// entries, deleting index 2 leaves index 1. Otherwise the next entry slides into the same
        /// index.
        /// </summary>
        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaViaMessageBox.Show("Are you sure you want to delete?", "Delete Independent Thread", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            IndependentThreadRepository independentThreadRepository = new IndependentThreadRepository();
            independentThreadRepository.Delete(lstIndependentThreads[currentIndex].Id);
            lstIndependentThreads.RemoveAt(currentIndex);

            if(lstIndependentThreads.Count == 0)
            {
                AddNew();
                currentIndex = lstIndependentThreads.Count - 1;
                LoadIndependantThreadFromList();
            }
            else if (currentIndex == lstIndependentThreads.Count)
                currentIndex--;

            LoadIndependantThreadFromList();
        }

        /// <summary>
        /// Enables the thread panel together with its add and delete images.
        /// </summary>
        private void chkEnableIndependentThread_Checked(object sender, RoutedEventArgs e)
        {
            spIndependentThread.IsEnabled = imgAdd.IsEnabled = imgDelete.IsEnabled = (bool)chkEnableIndependentThread.IsChecked;
        }

        /// <summary>
        /// Only text accepted by Utils.IsIntegerTextAllowed reaches the interval box.
        /// </summary>
        private void txtInterval_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        /// <summary>
        /// Stops at the last entry; otherwise the visible edits are stored before moving forward.
        /// </summary>
        private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndex == lstIndependentThreads.Count - 1)
                return;

            UpdateIndenpendentThreadList();
            currentIndex++;
            LoadIndependantThreadFromList();
        }

        /// <summary>
        /// Stops at the first entry; otherwise the visible edits are stored before moving back.
        /// </summary>
        private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndex <= 0)
                return;

            UpdateIndenpendentThreadList();
            currentIndex--;
            LoadIndependantThreadFromList();
        }

        /// <summary>
        /// Schedule fields are editable only while the entry is marked scheduled.
        /// </summary>
        private void chkscheduled_Checked(object sender, RoutedEventArgs e)
        {
            spSchedule.IsEnabled = (bool)chkscheduled.IsChecked;
        }

        /// <summary>
        /// After the warning is confirmed, this unlocks the mode combo, which is what lets
        /// SaveSettings take its mode-change branch. It also swaps the edit image for the cancel
        /// image.
        /// </summary>
        private void imgEditConfig_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaViaMessageBox.Show("Warning: This is a critical configuration setting. Make changes only if you fully understand the system-wide impact." + Environment.NewLine + Environment.NewLine +
                             "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                return;

            cmbConfigMode.IsEnabled = lblConfigMode.IsEnabled = true;
            imgEditConfig.Visibility = Visibility.Hidden;
            imgCancelEditConfig.Visibility = Visibility.Visible;
            
        }
        
        /// <summary>
        /// Relocks the combo and restores the stored mode, so the next save skips the mode-change
        /// branch.
        /// </summary>
        private void imgCancelEditConfig_MouseDown(object sender, MouseButtonEventArgs e)
        {
            cmbConfigMode.IsEnabled = lblConfigMode.IsEnabled = false;
            imgEditConfig.Visibility = Visibility.Visible;
            imgCancelEditConfig.Visibility = Visibility.Hidden;
            cmbConfigMode.SelectedValue = EvlaViaSettings.License.CustomerPC.ConfigMode;
        }

        /// <summary>
        /// Fires on programmatic resets too. PC mode enables the password panel, Group shows the
        /// group picker, and every other mode turns both off.
        /// </summary>
        private void cmbConfigMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            spPCPassword.IsEnabled = false;
            gridGroup.Visibility = Visibility.Hidden;

            if (cmbConfigMode.SelectedValue.ToString() == ConfigMode.PC.ToString())
            {
                spPCPassword.IsEnabled = true;
            }

            if(cmbConfigMode.SelectedValue.ToString() == ConfigMode.Group.ToString())
            {
                gridGroup.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Passes 0 where the edit handler passes the selected group's id. A true dialog result
        /// rebinds the combo to CustomerGroups and refreshes its items.
        /// </summary>
        private void imgAddGroup_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AddGroupWindow addGroupWindow = new AddGroupWindow(0);
            addGroupWindow.Owner = Window.GetWindow(this);

            if (addGroupWindow.ShowDialog().Value)
            {
                cmbGroups.ItemsSource = EvlaViaSettings.License.CustomerGroups;
                cmbGroups.Items.Refresh();
            }
        }

        /// <summary>
        /// After a successful edit the list is refreshed. The selection is cleared and then set to
        /// the PC's stored GroupId so the combo selects again from the refreshed items.
        /// </summary>
        private void imgEditGroup_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AddGroupWindow addGroupWindow = new AddGroupWindow(Convert.ToInt32(cmbGroups.SelectedValue));
            addGroupWindow.Owner = Window.GetWindow(this);

            if (addGroupWindow.ShowDialog().Value)
            {
                cmbGroups.ItemsSource = EvlaViaSettings.License.CustomerGroups;
                cmbGroups.Items.Refresh();
                cmbGroups.SelectedValue = null;
                cmbGroups.SelectedValue = EvlaViaSettings.License.CustomerPC.GroupId;
            }
        }

        /// <summary>
        /// Asks for confirmation and returns unless the answer is Yes.
        /// </summary>
        private void imgDeleteGroup_MouseDown(object sender, MouseButtonEventArgs e)
        {

            if (EvlaViaMessageBox.Show("Warning: Are you sure you want to delete this group?" + Environment.NewLine + Environment.NewLine +
                             "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                return;
        }
    }
}
