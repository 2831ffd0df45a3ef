/*
 * Lists the customer's email templates from the central endpoint in a grid and lets the user add,
 * edit, copy or delete them. On load the control takes the page title, loading overlay and save
 * image from its host window. LoadData then fetches the templates on a background worker, pads the
 * list to seventeen rows with placeholder entries whose id is -1, and binds the list to the grid.
 * Add, edit and delete first need a shared-mode confirmation, and a password when configuration
 * access is not already granted; add and edit also need WebView2. The list is reloaded after each
 * editor dialog or delete, and a combo box narrows the loaded list to system templates (CustomerId
 * -1), user templates, or all of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using Newtonsoft.Json;
using System.Diagnostics;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for EmailTemplatesControl.xaml
    /// </summary>
    public partial class EmailTemplatesControl : UserControl
    {
        /// <summary>
        /// Email templates list
        /// </summary>
        private List<CustomerEmailTemplateModel> lstCustomerEmailTemplates =
            new List<CustomerEmailTemplateModel>();

        /// <summary>
        /// The Loaded handler replaces this with the host window's overlay, so the busy indicator
        /// covers the whole window while a worker runs.
        /// </summary>
        private AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// Holds the host window's save image, which is hidden while this page is shown.
        /// </summary>
        private Image img = new Image();

        /// <summary>
        /// Constructors
        /// </summary>
        public EmailTemplatesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// User control loaded event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            // Without a host window the named elements can't be looked up, so nothing is loaded.
            if (window == null)
                return;
            var lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;

            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Hidden;
            lblPageTitle.Content = "Email Templates";

            LoadData();
            // LoadData returns before its worker finishes, so this selection filters whatever list
            // is current at that moment. The worker later sets ItemsSource to the full padded
            // list.
            cmbTemplates.SelectedIndex = 0;
        }

        /// <summary>
        /// Load data
        /// </summary>
        private void LoadData()
        {
            // The API call runs off the UI thread. RunWorkerCompleted is raised back on the UI
            // thread, because the worker is started from it, so that handler touches controls
            // directly.
            var bw = new BackgroundWorker();

            bw.DoWork += (o, ea) =>
            {
                try
                {
                    var apiHelper = new ApiHelper();
                    var response = apiHelper.GetCustomerEmailTemplates(Config.License.EvlaViaCentralEndpoint, Config.License.CustomerId);
                    // On an unsuccessful response the list and grid keep their previous contents
                    // and no message is shown; the completed handler still hides the overlay.
                    if (response.IsSucceeded == false)
                        return;
                    // The response message holds a JSON array. Storing it in the field lets the
                    // combo box filter work from the latest fetch.
                    lstCustomerEmailTemplates = JsonConvert.DeserializeObject<List<CustomerEmailTemplateModel>>(response.Message.ToString());
                    var emailTemplated = lstCustomerEmailTemplates.Count;
                    // Pads the grid to at least 17 rows. For example, 12 templates run the loop
                    // for i = 1 to 5 and add 5 placeholders; 17 or more add none. Placeholders
                    // have id -1, which the edit, copy and delete handlers ignore and the filter
                    // removes.
                    if (emailTemplated < 17)
                    {
                        for (var i = 1; i <= (17 - emailTemplated); i++)
                        {
                            lstCustomerEmailTemplates.Add(new CustomerEmailTemplateModel
                            {
                                CustomerEmailTemplateId = -1,
                                TemplateName = "",
                                Subject = ""
                            });
                        }
                    }
                    // The grid belongs to the UI thread, so binding from the worker thread goes
                    // through the Dispatcher.
                    Dispatcher.Invoke((Action)(() =>
                    {
                        emailTemplatesDataGrid.ItemsSource = lstCustomerEmailTemplates;
                        emailTemplatesDataGrid.Focus();
                    }));
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), "", nameof(LoadData));
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "",
                            MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            };
            // Runs after DoWork whether it returned early, finished or caught an exception, so the
            // overlay is always hidden and the grid re-enabled.
            bw.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                emailTemplatesDataGrid.IsEnabled = true;
            };
            // The grid is disabled before the worker starts, so rows can't be clicked while the
            // list is being replaced.
            loadingControl.IsAdornerVisible = true;
            emailTemplatesDataGrid.IsEnabled = false;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Image mouse down event
        /// open add email template
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Outside PC mode a change affects every PC sharing the mode, and only a Yes answer
            // continues. In PC mode there is no prompt.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() &&
                EvlaViaMessageBox.Show(
                    $"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." + Environment.NewLine + Environment.NewLine + "Do you want to continue?",
                    "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
            {
                return;
            }
            // A password dialog result of false cancels the action.
            if (Config.IsConfigurationAccess == false)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (passwordProtectionWindow.ShowDialog() == false) return;
            }

            // Without WebView2 the editor can't be used. The user is offered the download page,
            // and the action ends either way.
            if (AppUtility.WebViewIsInstalled() == false)
            {
                if (EvlaViaMessageBox.Show(
                "Web View2 is not installed. Please click OK to download", "",
                MessageBoxButton.OK, MessageBoxImage.Error) == MessageBoxResult.OK)
                {
                    Process.Start("https://software.example/Resources/Download?resourceId=x1ZGYX2JHWE=");
                }
                return;

            }

            // Add email template
            ShowAddEditEmailTemplateWindow(0);
            // The editor is modal, so this reload runs only after it closes and picks up whatever
            // it saved.
            LoadData();
        }

        /// <summary>
        /// Image mouse down event
        /// open edit email template
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void imgEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() &&
                EvlaViaMessageBox.Show(
                    $"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." + Environment.NewLine + Environment.NewLine + "Do you want to continue?",
                    "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
            {
                return;
            }
            if (Config.IsConfigurationAccess == false)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (passwordProtectionWindow.ShowDialog() == false) return;
            }

            if (AppUtility.WebViewIsInstalled() == false)
            {
                if (EvlaViaMessageBox.Show(
                "Web View2 is not installed. Please click OK to download", "",
                MessageBoxButton.OK, MessageBoxImage.Error) == MessageBoxResult.OK)
                {
                    Process.Start("https://software.example/Resources/Download?resourceId=x1ZGYX2JHWE=");
                }
                return;

            }

            // The clicked image's DataContext is the row's template item.
            var customerEmailTemplate = ((Image)sender).DataContext as CustomerEmailTemplateModel;
            // Placeholder rows have nothing to edit.
            if (customerEmailTemplate.CustomerEmailTemplateId == -1)
                return;
            var isCreatedByOldEditor = false;
            // A null IsCreatedByOldEditor is treated as false.
            if (customerEmailTemplate.IsCreatedByOldEditor != null)
                isCreatedByOldEditor = customerEmailTemplate.IsCreatedByOldEditor.Value;
            ShowAddEditEmailTemplateWindow(customerEmailTemplate.CustomerEmailTemplateId, false, isCreatedByOldEditor);
            LoadData();
        }

        /// <summary>
        /// Add passes id 0, while edit and copy pass the row's id; copy also sets isCopyFormula.
        /// The window is owned by the host window, so it stays above it.
        /// </summary>
        private void ShowAddEditEmailTemplateWindow(int emailTemplateId, bool isCopyFormula = false, bool isCreatedByOldEditor = false)
        {
            var addEditWindow = new AddEditWindow(emailTemplateId, "Email Template", isCopyFormula, isCreatedByOldEditor)
            {
                ShowInTaskbar = true,
                Owner = Window.GetWindow(this)
            };
            // Blocks until the editor closes, which is what lets callers reload straight
            // afterwards.
            addEditWindow.ShowDialog();
        }

        /// <summary>
        /// Image mouse down event
        /// open delete confirm dialog
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() &&
                EvlaViaMessageBox.Show(
                    $"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." + Environment.NewLine + Environment.NewLine + "Do you want to continue?",
                    "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
            {
                return;
            }
            if (Config.IsConfigurationAccess == false)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (passwordProtectionWindow.ShowDialog() == false) return;
            }

            // Delete skips the WebView2 check because it opens no editor.
            var customerEmailTemplate = ((Image)sender).DataContext as CustomerEmailTemplateModel;
            if (customerEmailTemplate.CustomerEmailTemplateId == -1)
                return;
            // CustomerId -1 marks a system template, the same test the "System" filter uses, and
            // such templates can't be deleted here.
            if (customerEmailTemplate.CustomerId == -1)
            {
                 EvlaViaMessageBox.Show(
                        "You aren't allowed to default template", "",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // A final confirmation names the template before anything is sent.
            if (EvlaViaMessageBox.Show(
                    "Template Name: " + customerEmailTemplate.TemplateName + Environment.NewLine + Environment.NewLine + " Are you sure you want to delete email template?",
                    "Delete Email Template", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            var bw = new BackgroundWorker();

            bw.DoWork += (o, ea) =>
            {
                try
                {
                    var apiHelper = new ApiHelper();
                    // A failed delete is reported with the API's message. The list is still
                    // reloaded by the completed handler.
                    var result = apiHelper.DeleteCustomerEmailTemplates(Config.License.EvlaViaCentralEndpoint, customerEmailTemplate.CustomerEmailTemplateId);
                    if (result.IsSucceeded == false)
                    {
                        Dispatcher.Invoke((Action)(() =>
                        {
                            EvlaViaMessageBox.Show(result.Message.ToString(), "",
                           MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), "", nameof(imgDelete_MouseDown));
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "",
                            MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            };
            bw.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                emailTemplatesDataGrid.IsEnabled = true;
                // Reloads after every delete attempt. LoadData shows the overlay and disables the
                // grid again straight away.
                LoadData();
            };
            loadingControl.IsAdornerVisible = true;
            emailTemplatesDataGrid.IsEnabled = false;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// User control unloaded event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Image mouse down event
        /// open copy email template
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void imgCopy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Copy runs without the mode, password and WebView2 checks that add and edit perform.
            var customerEmailTemplate = ((Image)sender).DataContext as CustomerEmailTemplateModel;
            if (customerEmailTemplate.CustomerEmailTemplateId == -1)
                return;
            var isCreatedByOldEditor = false;
            if (customerEmailTemplate.IsCreatedByOldEditor != null)
                isCreatedByOldEditor = customerEmailTemplate.IsCreatedByOldEditor.Value;
            ShowAddEditEmailTemplateWindow(customerEmailTemplate.CustomerEmailTemplateId, true, isCreatedByOldEditor);
            LoadData();
        }

        private void cmbTemplates_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbTemplates.SelectedValue == null) return;
            // Filtering always starts from the real templates and drops the placeholders, so the
            // list can be padded again for the new count.
            var lstCustomerEmailTemplatesFilter = lstCustomerEmailTemplates.Where(p => p.CustomerEmailTemplateId != -1).ToList();

            // Any other selected value keeps every real template.
            if (cmbTemplates.SelectedValue.ToString() == "System")
            {
                lstCustomerEmailTemplatesFilter = lstCustomerEmailTemplatesFilter.Where(p => p.CustomerId == -1).ToList();
            }
            else if (cmbTemplates.SelectedValue.ToString() == "User")
            {
                lstCustomerEmailTemplatesFilter = lstCustomerEmailTemplatesFilter.Where(p => p.CustomerId != -1).ToList();
            }

            // Uses the same 17-row padding as LoadData. For example, 3 system templates get 14
            // placeholders.
            var emailTemplated = lstCustomerEmailTemplatesFilter.Count;
            if (emailTemplated < 17)
            {
                for (var i = 1; i <= (17 - emailTemplated); i++)
                {
                    lstCustomerEmailTemplatesFilter.Add(new CustomerEmailTemplateModel
                    {
                        CustomerEmailTemplateId = -1,
                        TemplateName = "",
                        Subject = ""
                    });
                }
            }
            // Only the grid gets the filtered copy and the stored list stays whole, so a later
            // filter change starts from the full list; a later LoadData rebinds the unfiltered
            // list.
            emailTemplatesDataGrid.ItemsSource = lstCustomerEmailTemplatesFilter;
        }
    }
}
