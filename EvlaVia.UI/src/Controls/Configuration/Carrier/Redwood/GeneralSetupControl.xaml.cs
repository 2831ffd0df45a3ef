using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Helpers.FTP;
using EvlaVia.UI.Controls.Shared;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace EvlaVia.UI.Controls.Configuration.Carrier.Redwood
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        bool isSuccessfullLogin = false;
        int attempts = 0;
        bool isLoginSubmitted = false;
        private Microsoft.Web.WebView2.Wpf.WebView2 webView2 = new Microsoft.Web.WebView2.Wpf.WebView2();
        Shared.LoadingControl.AdornedControl loadingControl = new Shared.LoadingControl.AdornedControl();
        Image img = new Image();
        #region # Events #

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window currentWindow = Window.GetWindow(this);
            Label lblPageTitle = currentWindow.FindName("lblPageTitle") as Label;
            loadingControl = currentWindow.FindName("loadingControl") as Shared.LoadingControl.AdornedControl;
            img = currentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblPageTitle.Content = "General Setup";
            LoadSettings();
        }
        private void LoadSettings()
        {
            ctrlUserID.cmbVariable.IsDisplayFormulaOnly = true;
            ctrlUserID.cmbVariable.Bind();
            ctrlPassword.cmbVariable.IsDisplayFormulaOnly = true;
            ctrlPassword.cmbVariable.Bind();
            ctrlPassword.ShowPasswordField();
            List<string> staticValueList = new List<string>();
            staticValueList.Add("50");
            staticValueList.Add("55");
            staticValueList.Add("60");
            staticValueList.Add("65");
            staticValueList.Add("70");
            staticValueList.Add("77.5");
            staticValueList.Add("85");
            staticValueList.Add("92.5");
            staticValueList.Add("100");
            staticValueList.Add("110");
            staticValueList.Add("125");
            staticValueList.Add("150");
            staticValueList.Add("175");
            staticValueList.Add("200");
            staticValueList.Add("250");
            staticValueList.Add("300");
            staticValueList.Add("400");
            staticValueList.Add("500");
            cbxFreightClass.StaticValuesList = staticValueList;
            cbxFreightClass.DetailObjectType = nameof(EvlaVia.Configuration.Entities.OrderDetail);
            cbxFreightClass.Bind();
            cbxConsolidationClass.IsDisplayStaticValues = false;
            cbxConsolidationClass.DetailObjectType = nameof(EvlaVia.Configuration.Entities.OrderDetail);
            cbxConsolidationClass.Bind();
            cbxNMFC.IsDisplayStaticValues = false;
            cbxNMFC.DetailObjectType = nameof(EvlaVia.Configuration.Entities.OrderDetail);
            cbxNMFC.Bind();
            if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription)
            {
                ctrlGoodsDescription.rdbtnFixed.IsChecked = true;
                ctrlGoodsDescription.txtFixed.Text = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.GoodsDescription;
            }
            else
            {
                ctrlGoodsDescription.rdbtnVariable.IsChecked = true;
                ctrlGoodsDescription.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.GoodsDescription);
            }
            if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsFixedCustomerPO)
            {
                ctrlCustomerPONumber.rdbtnFixed.IsChecked = true;
                ctrlCustomerPONumber.txtFixed.Text = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.CustomerPO;
            }
            else
            {
                ctrlCustomerPONumber.rdbtnVariable.IsChecked = true;
                ctrlCustomerPONumber.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.CustomerPO);
            }
            cbxCompanyId.SetSelectedItemFromValue(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.CompanyId);
            cbxFreightClass.SetSelectedItemFromValue(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.FreightClass);
            cbxNMFC.SetSelectedItemFromValue(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.NMFCSubClass);
            txtLbs.Text = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.PalletWeight;
            txtWidth.Text = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.Width;
            txtHeight.Text = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.Height;
            txtLength.Text = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.Length;
            chkPrintLabels.IsChecked = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsPrintLabel;
            cmbQty.Text = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.QtyPallet;
            chkConsolidateMultiOrder.IsChecked = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsConsolidateMultiOrder;
            chkIncludeInnerCases.IsChecked = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsIncludeInnerCases;
            chkConsolidateMultiOrder_Checked(null, null);
            if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.ClassNotAssignedByLineItem.ToString())
            {
                rdClassNotAssignedByLineItem.IsChecked = true;
            }
            else if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.ConsolidateByClass.ToString())
            {
                rdConsolidateByClass.IsChecked = true;
                cbxConsolidationClass.SetSelectedItemFromValue(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.ConsolidationClass);
            }
            if (Config.Carrier.Redwood.GeneralSetup.APIOptions.IsFixedUserName)
            {
                ctrlUserID.rdbtnFixed.IsChecked = true;
                ctrlUserID.txtFixed.Text = Config.Carrier.Redwood.GeneralSetup.APIOptions.UserName;
            }
            else
            {
                ctrlUserID.rdbtnVariable.IsChecked = true;
                ctrlUserID.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Redwood.GeneralSetup.APIOptions.UserName);
            }
            string pwd = Config.Carrier.Redwood.GeneralSetup.APIOptions.Password;
            if (pwd.StartsWith("enc_"))
            {
                pwd = EncryptionHelper.Decrypt(pwd.Replace("enc_", ""));
            }
            if (Config.Carrier.Redwood.GeneralSetup.APIOptions.IsFixedPassword)
            {
                ctrlPassword.rdbtnFixed.IsChecked = true;
                ctrlPassword.txtFixedPassword.Password = pwd;
            }
            else
            {
                ctrlPassword.rdbtnVariable.IsChecked = true;
                ctrlPassword.cmbVariable.SetSelectedItemFromValue(pwd);
            }
            if (Config.License.CustomerSetting.IsAuthenticationRequired)
            {
                ctrlUserID.IsEnabled = false;
                ctrlPassword.IsEnabled = false;
            }
            txtAPIKey.Text = Config.Carrier.Redwood.GeneralSetup.APIOptions.APIKey;
            txtProcessId.Text = Config.Carrier.Redwood.GeneralSetup.APIOptions.ProcessId;
            if (Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPProtocol == "FTP")
            {
                cmbProtocol.Text = "FTP - File Transfer Protocol";
            }
            else if (Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPProtocol == "SFTP")
            {
                cmbProtocol.Text = "SFTP - SSH File Transfer Protocol";
            }
            txtServer.Text = Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPServer;
            txtPort.Text = Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPort;
            txtUsername.Text = Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPUsername;
            string ftpPassword = Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPassword;
            if (ftpPassword.StartsWith("enc_"))
            {
                ftpPassword = EncryptionHelper.Decrypt(ftpPassword.Replace("enc_", ""));
            }
            txtFTPPassword.Password = ftpPassword;
            txtDirectory.Text = Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPDirectory;
            chkExpandOrigin.IsChecked = Config.Carrier.Redwood.GeneralSetup.APIOptions.IsExpandOrigin;
            chkExpandDestination.IsChecked = Config.Carrier.Redwood.GeneralSetup.APIOptions.IsExpandDestination;
        }

        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." +
                    $"{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information)
                    != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            if (!Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new Windows.PasswordProtectionWindow("CustomerCofig");
                bool? isValidPassword = passwordProtectionWindow.ShowDialog();
                if (!isValidPassword.Value)
                {
                    return;
                }
            }
            SaveSettings();
        }

        private void SaveSettings()
        {
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription = ctrlGoodsDescription.rdbtnFixed.IsChecked.Value;
            if (ctrlGoodsDescription.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.GoodsDescription = ctrlGoodsDescription.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.GoodsDescription = ctrlGoodsDescription.cmbVariable.GetValueFromSelectedHierarchy();
            }
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsFixedCustomerPO = ctrlCustomerPONumber.rdbtnFixed.IsChecked.Value;
            if (ctrlCustomerPONumber.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.CustomerPO = ctrlCustomerPONumber.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.CustomerPO = ctrlCustomerPONumber.cmbVariable.GetValueFromSelectedHierarchy();
            }
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.PalletWeight = txtLbs.Text;
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.Width = txtWidth.Text;
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.Height = txtHeight.Text;
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.Length = txtLength.Text;
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsPrintLabel = chkPrintLabels.IsChecked.Value;
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.QtyPallet = cmbQty.Text;
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.CompanyId = cbxCompanyId.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.FreightClass = cbxFreightClass.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.NMFCSubClass = cbxNMFC.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsConsolidateMultiOrder = chkConsolidateMultiOrder.IsChecked.Value;
            Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsIncludeInnerCases = chkIncludeInnerCases.IsChecked.Value;
            if (rdClassNotAssignedByLineItem.IsChecked.Value)
            {
                Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.LTLCommodities = SwanLeapCommodities.ClassNotAssignedByLineItem.ToString();
            }
            else if (rdConsolidateByClass.IsChecked.Value)
            {
                Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.LTLCommodities = SwanLeapCommodities.ConsolidateByClass.ToString();
                Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.ConsolidationClass = cbxConsolidationClass.GetValueFromSelectedHierarchy();
            }
            Config.Carrier.Redwood.GeneralSetup.APIOptions.IsFixedUserName = ctrlUserID.rdbtnFixed.IsChecked.Value;
            if (ctrlUserID.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Redwood.GeneralSetup.APIOptions.UserName = ctrlUserID.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Redwood.GeneralSetup.APIOptions.UserName = ctrlUserID.cmbVariable.GetValueFromSelectedHierarchy();
            }
            Config.Carrier.Redwood.GeneralSetup.APIOptions.IsFixedPassword = ctrlPassword.rdbtnFixed.IsChecked.Value;
            if (ctrlPassword.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Redwood.GeneralSetup.APIOptions.Password = "enc_" + EncryptionHelper.Encrypt(ctrlPassword.txtFixedPassword.Password);
            }
            else
            {
                Config.Carrier.Redwood.GeneralSetup.APIOptions.Password = ctrlPassword.cmbVariable.GetValueFromSelectedHierarchy();
            }
            if (cmbProtocol.Text == "FTP - File Transfer Protocol")
            {
                Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPProtocol = "FTP";
            }
            else if (cmbProtocol.Text == "SFTP - SSH File Transfer Protocol")
            {
                Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPProtocol = "SFTP";
            }
            Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPServer = txtServer.Text;
            Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPort = txtPort.Text;
            Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPUsername = txtUsername.Text;
            Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPassword = "enc_" + EncryptionHelper.Encrypt(txtFTPPassword.Password);
            Config.Carrier.Redwood.GeneralSetup.APIOptions.FTPDirectory = txtDirectory.Text;
            Config.Carrier.Redwood.GeneralSetup.APIOptions.IsExpandOrigin = chkExpandOrigin.IsChecked.Value;
            Config.Carrier.Redwood.GeneralSetup.APIOptions.IsExpandDestination = chkExpandDestination.IsChecked.Value;
            Config.Carrier.Redwood.GeneralSetup.APIOptions.APIKey = txtAPIKey.Text;
            Config.Carrier.Redwood.GeneralSetup.APIOptions.ProcessId = txtProcessId.Text;
            EvlaViaMessageBox.Show("General Setup has been successfully saved.");
        }

        private void chkPrintLabels_Checked(object sender, RoutedEventArgs e)
        {
            cmbQty.IsEnabled = true;
            lblQty.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        private void chkPrintLabels_Unchecked(object sender, RoutedEventArgs e)
        {
            cmbQty.IsEnabled = false;
            lblQty.Foreground = new SolidColorBrush(Color.FromRgb(153, 201, 227));
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }
        #endregion

        #region LTL Settings

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }

        private void imgTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += Test_DoWork;
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spGeneralSetup.IsEnabled = true;
            });
            loadingControl.IsAdornerVisible = true;
            spGeneralSetup.IsEnabled = false;
            bgWorker.RunWorkerAsync();
        }

        private void Test_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string redwoodURL = ConfigurationManager.AppSettings["RedwoodLoginURL"];
                this.Dispatcher.Invoke(() =>
                {
                    isSuccessfullLogin = false;
                    attempts = 0;
                    isLoginSubmitted = false;
                    spContainer.Children.Clear();
                    webView2 = new Microsoft.Web.WebView2.Wpf.WebView2();
                    webView2.Source = new Uri(redwoodURL);
                    webView2.NavigationCompleted += WebView2_NavigationCompleted;
                    spContainer.Children.Add(webView2);
                });
                while (!isSuccessfullLogin)
                {
                    if (attempts >= 4)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(3000);
                    attempts++;
                }
                if (isSuccessfullLogin)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Successfully tested.");
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Invalid login permissions.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        private async void WebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            string status = await webView2.ExecuteScriptAsync("document.getElementById('UserId');");
            if (status != "null")
            {
                if (isLoginSubmitted)
                {
                    return;
                }
                isLoginSubmitted = true;
                string userName = "";
                string password = "";
                this.Dispatcher.Invoke(() =>
                {
                    if (ctrlUserID.rdbtnFixed.IsChecked.Value)
                    {
                        userName = ctrlUserID.txtFixed.Text;
                    }
                    else
                    {
                        userName = FormulaHelper.GetStringResult(ctrlUserID.cmbVariable.GetValueFromSelectedHierarchy());
                    }
                    if (ctrlPassword.rdbtnFixed.IsChecked.Value)
                    {
                        password = ctrlPassword.txtFixedPassword.Password;
                    }
                    else
                    {
                        password = FormulaHelper.GetStringResult(ctrlPassword.cmbVariable.GetValueFromSelectedHierarchy());
                    }
                });
                string script = "document.querySelector('#UserId').value = " + JsonConvert.SerializeObject(userName ?? "") + ";document.querySelector('#password').value = " + JsonConvert.SerializeObject(password ?? "") + ";document.querySelector('input[type=submit]').click()";
                await webView2.ExecuteScriptAsync(script);
            }
            else
            {
                isSuccessfullLogin = true;
            }
        }

        private async void NavigationCompleted()
        {

        }

        private void LTLCommodities_Checked(object sender, RoutedEventArgs e)
        {
            gridConsolidateByClass.Visibility = Visibility.Hidden;
            if (rdConsolidateByClass.IsChecked.Value)
            {
                cbxFreightClass.Visibility = gridConsolidateByClass.Visibility = Visibility.Visible;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void chkConsolidateMultiOrder_Checked(object sender, RoutedEventArgs e)
        {
            lblLTLCommodities.IsEnabled = spLTLCommosities.IsEnabled = chkConsolidateMultiOrder.IsChecked.Value;
            chkIncludeInnerCases.IsEnabled = !chkConsolidateMultiOrder.IsChecked.Value;
        }

        private void imgFTPTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += FTPWorker_DoWork;
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spGeneralSetup.IsEnabled = true;
            });
            loadingControl.IsAdornerVisible = true;
            spGeneralSetup.IsEnabled = false;
            bgWorker.RunWorkerAsync();
        }

        private void FTPWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string protocol = "";
            string ftpServerUrl = "";
            string username = "";
            string password = "";
            int port = 0;
            string directoryPath = "";
            bool applyPassiveMode = false;
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    protocol = cmbProtocol.Text;
                    ftpServerUrl = txtServer.Text;
                    username = txtUsername.Text;
                    password = txtFTPPassword.Password;
                    if (!String.IsNullOrWhiteSpace(txtPort.Text))
                    {
                        int.TryParse(txtPort.Text, out port);
                    }
                    directoryPath = txtDirectory.Text;
                });
                ServiceResponse result = new ServiceResponse();
                if (protocol == "FTP - File Transfer Protocol")
                {
                    FTPHelper ftpHelper = new FTPHelper();
                    result = ftpHelper.IsValidConnection(ftpServerUrl, port.ToString(), directoryPath, username, password, applyPassiveMode);
                }
                else if (protocol == "SFTP - SSH File Transfer Protocol")
                {
                    SFTPHelper sFTPHelper = new SFTPHelper();
                    result = sFTPHelper.IsValidConnection(ftpServerUrl, port, username, password);
                }
                this.Dispatcher.Invoke(() =>
                {
                    if (result.IsSucceeded)
                    {
                        EvlaViaMessageBox.Show("Successfully tested.");
                    }
                    else
                    {
                        LogHelper.LogMessage(result.Message.ToString());
                        EvlaViaMessageBox.Show("Invalid login permissions.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                });
            }
            catch (System.Net.WebException ex)
            {
                LogHelper.LogMessage(ex.ToString());
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show("Invalid login permissions.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }
        #endregion
    }
}
