/*
 * Shows a customer's HTML blocks in a grid, fetching them from a central service on a background
 * thread and padding the list to at least 18 rows. On load it takes the page title label, the
 * shared loading adorner and the Save image from the host window, and hides Save because this page
 * saves nothing itself. Add, copy and edit open a modal add/edit window and then reload the grid.
 * Delete calls the service in the background and reloads when it finishes. Placeholder rows carry
 * id -1, and copy, edit and delete ignore them.
 */
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support
{
    /// <summary>
    /// Interaction logic for HTMLBlocksControl.xaml
    /// </summary>
    public partial class HTMLBlocksControl : UserControl
    {
        /// <summary>
        /// Replaced in UserControl_Loaded by the host window's shared loading adorner; until then
        /// it is a detached instance.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// Replaced on load by the host window's Save image, which this page only hides.
        /// </summary>
        Image img = new Image();

        public HTMLBlocksControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window mainWindow = Window.GetWindow(this);
            // If the control is not yet inside a window, nothing is wired up and no load starts.
            if (mainWindow == null)
            {
                return;
            }

            Label lblPageTitle = mainWindow.FindName("lblPageTitle") as Label;
            loadingControl = mainWindow.FindName("loadingControl") as AdornedControl;
            //Get reference to the "Save" button in the main window & hide it
            img = mainWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Hidden;
            lblPageTitle.Content = "HTML Blocks";

            LoadHTMLBlocks();
        }

        private void LoadHTMLBlocks()
        {
            var backgroundWorkerEmailTemplates = new BackgroundWorker();

            backgroundWorkerEmailTemplates.DoWork += (o, ea) =>
            {
                try
                {
                    ApiHelper apiHelper = new ApiHelper();
                    var queryResult = apiHelper.GetCustomerHTMLBlocks(Config.License.EvlaViaCentralEndpoint, Config.License.CustomerId);
                    // On failure the grid keeps its current items and no message is shown; the
                    // completed handler still clears the busy state.
                    if (!queryResult.IsSucceeded)
                        return;

                    // The service returns the list of blocks as JSON text in its message.
                    List<HTMLBlockModel> lstHTMLBlocks = Newtonsoft.Json.JsonConvert.DeserializeObject<List<HTMLBlockModel>>(queryResult.Message.ToString());

                    int count = lstHTMLBlocks.Count;
                    // Pads the list with placeholder rows so the grid always shows at least 18
                    // rows. For example, 5 blocks from the service add 13 placeholders, while 18
                    // or more add none.
                    if (count < 18)
                    {
                        for (int i = 1; i <= 18 - count; i++)
                        {
                            lstHTMLBlocks.Add(new HTMLBlockModel { HTMLBlockId = -1, BlockName = "", Description = "" });
                        }
                    }

                    // DoWork runs off the UI thread, so the grid is touched only through the
                    // dispatcher.
                    this.Dispatcher.Invoke(() =>
                    {
                        htmlBlocksDataGrid.ItemsSource = lstHTMLBlocks;
                        htmlBlocksDataGrid.Focus();
                    });

                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), "", "LoadHTMLBlocks");

                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            };

            // Because exceptions are caught inside DoWork, this handler runs on every outcome and
            // always restores the grid and hides the adorner.
            backgroundWorkerEmailTemplates.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                htmlBlocksDataGrid.IsEnabled = true;
            };

            // The grid is disabled before the worker starts, so rows can't be clicked while the
            // list is being replaced.
            loadingControl.IsAdornerVisible = true;
            htmlBlocksDataGrid.IsEnabled = false;

            backgroundWorkerEmailTemplates.RunWorkerAsync();
        }

        private void imgAddHtmlBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // ShowDialog blocks until the window closes, so the reload that follows picks up
            // whatever the dialog saved. Id 0 is passed for a new block.
            ShowAddEditHTMLBlockWindow(0);
            LoadHTMLBlocks();
        }

        private void imgCopyHtmlBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            HTMLBlockModel html = (sender as Image).DataContext as HTMLBlockModel;
            // Placeholder rows have no stored block, so they have nothing to copy.
            if (html.HTMLBlockId == -1) { return; }

            // Passes the existing block id with the copy flag set to the add/edit window.
            ShowAddEditHTMLBlockWindow(html.HTMLBlockId, true);
            LoadHTMLBlocks();
        }

        private void imgEditHtmlBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            HTMLBlockModel html = (sender as Image).DataContext as HTMLBlockModel;
            if (html.HTMLBlockId == -1) { return; }

            ShowAddEditHTMLBlockWindow(html.HTMLBlockId);
            LoadHTMLBlocks();
        }

        private void imgDeleteHtmlBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            HTMLBlockModel html = (sender as Image).DataContext as HTMLBlockModel;
            if (html.HTMLBlockId == -1) { return; }

            // The selected row is captured by the lambdas below, and the delete call runs off the
            // UI thread.
            var backgroundWorkerEmailTemplates = new BackgroundWorker();

            backgroundWorkerEmailTemplates.DoWork += (o, ea) =>
            {
                try
                {
                    ApiHelper apiHelper = new ApiHelper();
                    var queryResult = apiHelper.DeleteHTMLBlock(Config.License.EvlaViaCentralEndpoint, html.HTMLBlockId);
                    if (!queryResult.IsSucceeded)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            // A failed delete shows the message text returned by the service.
                            EvlaViaMessageBox.Show(queryResult.Message.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                        });
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), "", "imgDeleteHtmlBlock_MouseDown");

                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            };

            backgroundWorkerEmailTemplates.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                htmlBlocksDataGrid.IsEnabled = true;
                // Reloads after the delete so the grid reflects the service's current list;
                // LoadHTMLBlocks shows the adorner again while it fetches.
                LoadHTMLBlocks();
            };

            loadingControl.IsAdornerVisible = true;
            htmlBlocksDataGrid.IsEnabled = false;

            backgroundWorkerEmailTemplates.RunWorkerAsync();
        }

        private void ShowAddEditHTMLBlockWindow(int emailTemplateId, bool isCopyFormula = false)
        {
            // The id is forwarded together with the "HTML Block" label and the copy flag; the add
            // handler passes 0 as the id.
            EvlaViaCentral.AddEditWindow addEditWindow = new EvlaViaCentral.AddEditWindow(emailTemplateId, "HTML Block", isCopyFormula);
            addEditWindow.ShowInTaskbar = true;
            // Owned by the host window, so the modal dialog stays in front of it.
            addEditWindow.Owner = Window.GetWindow(this);
            addEditWindow.ShowDialog();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
