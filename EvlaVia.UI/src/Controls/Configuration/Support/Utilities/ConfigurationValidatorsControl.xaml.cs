/*
 * Runs a scan of the whole application on a BackgroundWorker when the control loads. Each reported
 * error is listed in spErrors, or a single label is shown when there are none. The host window's
 * loading adorner is shown before the worker starts and hidden when it completes, and a failed
 * scan is logged and reported there too. The worker adds controls only through Dispatcher.Invoke,
 * since spErrors belongs to the UI thread.
 */
using EvlaVia.Helpers;
using EvlaVia.Library.Diagnostics;
using EvlaVia.UI.Controls.Shared;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Interaction logic for ConfigurationValidatorsControl.xaml
    /// </summary>
    public partial class ConfigurationValidatorsControl : UserControl
    {
        public ConfigurationValidatorsControl()
        {
            InitializeComponent();
        }
        #region Declarations

        /// <summary>
        /// Replaced on load by the host's Save image, which this page hides.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// Replaced on load by the host window's loadingControl, so the adorner shown and hidden is
        /// the host's.
        /// </summary>
        EvlaVia.UI.Controls.Shared.LoadingControl.AdornedControl loadingControl = new EvlaVia.UI.Controls.Shared.LoadingControl.AdornedControl();

        #endregion            

        #region Events

        /// <summary>
        /// Page loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Window MyWindow = Window.GetWindow(this);
                if (MyWindow == null)
                    return;
                Label lblPageTitle = MyWindow.FindName("lblPageTitle") as Label;
                loadingControl = MyWindow.FindName("loadingControl") as EvlaVia.UI.Controls.Shared.LoadingControl.AdornedControl;
                img = (MyWindow.FindName("btnSave") as Image);
                img.Visibility = Visibility.Hidden;
                lblPageTitle.Content = "Configuration Validators";
                // Load Validations
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                // For a worker started on the UI thread, RunWorkerCompleted runs on that thread,
                // so spErrors is changed here directly. An exception from CheckValidations arrives
                // as ea.Error.
                worker.RunWorkerCompleted += (o, ea) =>
                {
                    loadingControl.IsAdornerVisible = false;
                    if (ea.Error != null)
                    {
                        LogHelper.LogMessage(ea.Error.Message + Environment.NewLine + ea.Error.StackTrace, "", "Worker_DoWork");
                        Label lblError = new Label();
                        lblError.Content = "Validation scan failed: " + ea.Error.Message;
                        this.spErrors.Children.Add(lblError);
                    }
                };
                loadingControl.IsAdornerVisible = true;
                worker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace, "", "UserControl_Loaded");
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            CheckValidations();
        }

        void CheckValidations()
        {
            var o = new Process();
            o.ScanAllApplication();
            // The results are read from Errors after ScanAllApplication returns, and an empty list
            // gives one explanatory label.
            if (o.Errors.Count == 0)
            {
                this.Dispatcher.Invoke(() =>
                {
                    Label lbl = new Label();
                    lbl.Content = "There are no validations";
                    this.spErrors.Children.Add(lbl);
                });
            }
            foreach (var error in o.Errors)
            {
                // Each Invoke blocks the worker until its control is added, so errors appear in
                // the order of Errors, each shown from its Description.
                this.Dispatcher.Invoke(() =>
                {
                    ErrorDetailControl e = new ErrorDetailControl();
                    e.ShowError(error.Description);
                    this.spErrors.Children.Add(e);
                });
            }
        }
            
        #endregion
    }
}
