using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using static EvlaVia.Configuration.Config;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AutoUpdater;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Windows
{
    public partial class AutoUpdaterWindow : Window
    {
        public AutoUpdaterWindow()
        {
            InitializeComponent();
            tbMessage.Text = License.CustomerPC.AutoUpdateComments;
            if (!License.CustomerPC.IsAutoUpdateIgnore.Value)
            {
                imgSkip.Visibility = Visibility.Collapsed;
            }

            gridUpdateMethod.Visibility = Visibility.Hidden;
            if (License.CustomerPC.CanDownloadInstaller.HasValue)
            {
                if (License.CustomerPC.CanDownloadInstaller.Value)
                {
                    gridUpdateMethod.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Handles MouseDown event of the imgClose control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args</param>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CloseWindow();
        }

        /// <summary>
        /// Closes the window
        /// </summary>
        private void CloseWindow()
        {
            if (!License.CustomerPC.IsAutoUpdateIgnore.Value)
            {
                Close();
                Application.Current.Shutdown();
            }
            else
            {
                this.DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Handles MouseLeftButtonDown event of the Window control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args</param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Checks if the carrier is still opened
        /// </summary>
        private bool CheckCarrierIsOpened()
        {
            bool InProcess = false;
            if (License.HasUPS.HasValue)
            {
                if (License.HasUPS.Value && Process.GetProcessesByName("WorldShipTD").Length > 0)
                {
                    EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Please close UPS Worldship application.");
                    InProcess = true;
                }
            }
            if (License.HasFedEx.HasValue)
            {
                if (License.HasFedEx.Value && Process.GetProcessesByName("FedEx.Gsm.Cafe.ApplicationEngine.Gui").Length > 0)
                {
                    EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Please close Fedex Ship Manager application.");
                    InProcess = true;
                }
            }
            if (License.HasUSPStampDotCom.HasValue)
            {
                if (License.HasUSPStampDotCom.Value && Process.GetProcessesByName("ipostage").Length > 0)
                {
                    EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Please close Stamps.com application.");
                    InProcess = true;
                }
            }
            if (License.HasDHL.HasValue)
            {
                if (License.HasDHL.Value && Process.GetProcessesByName("client").Length > 0)
                {
                    EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Please close DHL Easyship application.");
                    InProcess = true;
                }
            }

            return InProcess;
        }

        private void imgCancel_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CloseWindow();
        }

        private void imgUpdateNow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Hide();

            bool loop = true;
            do
            {
                loop = CheckCarrierIsOpened();
            } while (loop);


            if (rbAutoUpdater.IsChecked.Value)
            {
                ProgressWindow form = new ProgressWindow();
                form.Type = ProgressBarType.AutoUpdater;
                form.ShowDialog();
            }
            else
            {
                ServiceResponse serviceResponse = new AutoUpdaterHelper().GetLatestRelease();
                if (serviceResponse != null && serviceResponse.IsSucceeded)
                {
                    Process.Start(System.Configuration.ConfigurationManager.AppSettings["EvlaViaSoftwareURL"] + serviceResponse.Message.ToString());
                }
            }
            Close();
            Application.Current.Shutdown();
        }
    }
}
