using System;
using System.Collections.Generic;
using EvlaVia.Configuration;
using EvlaVia.Common.Enums;
using System.Windows;
using System.Windows.Controls;
using TextBox = System.Windows.Controls.TextBox;
using RadioButton = System.Windows.Controls.RadioButton;
using PasswordBox = System.Windows.Controls.PasswordBox;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using System.ComponentModel;
using System.Configuration;

namespace EvlaVia.UI.Controls.Configuration.Carrier.FreightPOP
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : System.Windows.Controls.UserControl
    {
        #region Members

        AdornedControl loadingControl = new AdornedControl();
        System.Windows.Controls.Image img = new System.Windows.Controls.Image();

        #endregion
        #region Constructor
        public GeneralSetupControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var parent = System.Windows.Window.GetWindow(this);
            var lbl = parent.FindName("lblPageTitle") as System.Windows.Controls.Label;
            loadingControl = parent.FindName("loadingControl") as AdornedControl;
            img = parent.FindName("btnSave") as System.Windows.Controls.Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lbl.Content = "General Setup";
            LoadSettings();
        }
        private void LoadSettings()
        {
            cbxGLCode.IsDisplayFormulaOnly = true;
            cbxGLCode.Bind();
            ctrlUserID.cmbVariable.IsDisplayFormulaOnly = true;
            ctrlUserID.cmbVariable.Bind();
            ctrlPassword.cmbVariable.IsDisplayFormulaOnly = true;
            ctrlPassword.cmbVariable.Bind();
            ctrlPassword.ShowPasswordField();
            var freightClassList = new List<string>();
            freightClassList.AddRange(new[] {"50", "55", "60", "65", "70", "77.5", "85", "92.5", "100", "110", "125", "150", "175", "200", "250", "300","400","500"});
            cbxFreightClass.StaticValuesList = freightClassList;
            cbxFreightClass.DetailObjectType = "OrderDetail";
            cbxFreightClass.Bind();
            cbxConsolidationClass.IsDisplayStaticValues = false;
            cbxConsolidationClass.DetailObjectType = "OrderDetail";
            cbxConsolidationClass.Bind();
            cbxNMFC.IsDisplayStaticValues = false;
            cbxNMFC.DetailObjectType = "OrderDetail";
            cbxNMFC.Bind();
            var timeList = new List<string>();
            for (int hour = 0; hour < 24; hour++)
            {
                for (int minute = 0; minute < 60; minute += 15)
                {
                    timeList.Add($"{hour:D2}:{minute:D2}");
                }
            }
            cmbOpeningTime.ItemsSource = timeList;
            cmbClosingTime.ItemsSource = timeList;
            if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription)
            {
                ctrlGoodsDescription.rdbtnFixed.IsChecked = true;
                ctrlGoodsDescription.txtFixed.Text = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.GoodsDescription;
            }
            else
            {
                ctrlGoodsDescription.rdbtnVariable.IsChecked = true;
                ctrlGoodsDescription.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.GoodsDescription);
            }
            if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsFixedCustomerPO)
            {
                ctrlCustomerPONumber.rdbtnFixed.IsChecked = true;
                ctrlCustomerPONumber.txtFixed.Text = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.CustomerPO;
            }
            else
            {
                ctrlCustomerPONumber.rdbtnVariable.IsChecked = true;
                ctrlCustomerPONumber.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.CustomerPO);
            }
            cbxCompanyId.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.CompanyId);
            cbxFreightClass.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.FreightClass);
            cbxNMFC.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.NMFCSubClass);
            txtLbs.Text = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.PalletWeight;
            txtWidth.Text = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.Width;
            txtHeight.Text = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.Height;
            txtLength.Text = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.Length;
            chkPrintLabels.IsChecked = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsPrintLabel;
            cmbQty.Text = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.QtyPallet;
            chkOrderWeight.IsChecked = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsUseOrderWeight;
            chkUseAlternateWeight.IsChecked = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsUseAlternateWeight;
            chkConsolidateMultiOrder.IsChecked = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsConsolidateMultiOrder;
            chkIncludeInnerCases.IsChecked = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsIncludeInnerCases;
            this.chkConsolidateMultiOrder_Checked(null, null);
            if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.ClassNotAssignedByLineItem.ToString())
            {
                rdClassNotAssignedByLineItem.IsChecked = true;
            }
            else if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.ConsolidateByClass.ToString())
            {
                rdConsolidateByClass.IsChecked = true;
                cbxConsolidationClass.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.ConsolidationClass);
            }


            if (Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsFixedUserName)
            {
                ctrlUserID.rdbtnFixed.IsChecked = true;
                ctrlUserID.txtFixed.Text = Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName;
            }
            else
            {
                ctrlUserID.rdbtnVariable.IsChecked = true;
                ctrlUserID.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName);
            }
            string pass = Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password;
            if (pass.StartsWith("enc_"))
            {
                pass = Common.Helpers.EncryptionHelper.Decrypt(pass.Replace("enc_", ""));
            }
            if (Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsFixedPassword)
            {
                ctrlPassword.rdbtnFixed.IsChecked = true;
                ctrlPassword.txtFixedPassword.Password = pass;
            }
            else
            {
                ctrlPassword.rdbtnVariable.IsChecked = true;
                ctrlPassword.cmbVariable.SetSelectedItemFromValue(pass);
            }
            cbxGLCode.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.APIOptions.GLCode);
            cmbPackageType.Text = Config.Carrier.FreightPop.GeneralSetup.APIOptions.PackageType;
            txtZoom.Text = Config.Carrier.FreightPop.GeneralSetup.APIOptions.Zoom;
            txtBottomHeight.Text = Config.Carrier.FreightPop.GeneralSetup.APIOptions.BottomHeight;
            if (Config.Carrier.FreightPop.GeneralSetup.APIOptions.Mode == FreightPopShipmentMode.Live.ToString())
                rdbtnLive.IsChecked = true;
            else if (Config.Carrier.FreightPop.GeneralSetup.APIOptions.Mode == FreightPopShipmentMode.Staging.ToString())
                rdbtnSandbox.IsChecked = true;
            chkPrintBOL.IsChecked=Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsPrintBOL;
            chkWaitForDispatch.IsChecked =Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsWaitForDispatch;
            cmbSec.Text = Config.Carrier.FreightPop.GeneralSetup.APIOptions.Sec;
            chkExpandOrigin.IsChecked = Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsExpandOrigin;
            chkExpandDestination.IsChecked =Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsExpandDestination;


            if (Config.Carrier.FreightPop.GeneralSetup.Instructions.IsFixedHandling)
            {
                ctrlHandling.rdbtnFixed.IsChecked = true;
                ctrlHandling.txtFixed.Text = Config.Carrier.FreightPop.GeneralSetup.Instructions.Handling;
            }
            else
            {
                ctrlHandling.rdbtnVariable.IsChecked = true;
                ctrlHandling.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.Instructions.Handling);
            }
            if (Config.Carrier.FreightPop.GeneralSetup.Instructions.IsFixedDelivery)
            {
                ctrlDelivery.rdbtnFixed.IsChecked = true;
                ctrlDelivery.txtFixed.Text = Config.Carrier.FreightPop.GeneralSetup.Instructions.Delivery;
            }
            else
            {
                ctrlDelivery.rdbtnVariable.IsChecked = true;
                ctrlDelivery.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FreightPop.GeneralSetup.Instructions.Delivery);
            }
            txtName.Text = Config.Carrier.FreightPop.GeneralSetup.Dock.Name;
            cmbOpeningTime.Text = Config.Carrier.FreightPop.GeneralSetup.Dock.OpeningTime;
            cmbClosingTime.Text = Config.Carrier.FreightPop.GeneralSetup.Dock.ClosingTime;
        }
        private void GeneralSetupControl_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != nameof(ConfigMode.PC))
            {
                var messageBoxResult = EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}" +
                "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (messageBoxResult != MessageBoxResult.Yes)
                    return;
            }
            if (!Config.IsConfigurationAccess)
            {
                var dialog = new Windows.PasswordProtectionWindow("CustomerCofig");
                if (!dialog.ShowDialog().Value)
                {
                    return;
                }
            }
            SaveSettings();
        }
        private void SaveSettings()
        {
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription = ctrlGoodsDescription.rdbtnFixed.IsChecked.Value;
            if (ctrlGoodsDescription.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.GoodsDescription = ctrlGoodsDescription.txtFixed.Text;
            else
                Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.GoodsDescription = ctrlGoodsDescription.cmbVariable.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsFixedCustomerPO = ctrlCustomerPONumber.rdbtnFixed.IsChecked.Value;
            if (ctrlCustomerPONumber.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.CustomerPO = ctrlCustomerPONumber.txtFixed.Text;
            else
                Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.CustomerPO = ctrlCustomerPONumber.cmbVariable.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.PalletWeight = txtLbs.Text;
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.Width = txtWidth.Text;
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.Height = txtHeight.Text;
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.Length = txtLength.Text;
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsPrintLabel = chkPrintLabels.IsChecked.Value;
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.QtyPallet = cmbQty.Text;
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsUseOrderWeight =chkOrderWeight.IsChecked.Value;
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsUseAlternateWeight = chkUseAlternateWeight.IsChecked.Value;
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.CompanyId = cbxCompanyId.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.FreightClass = cbxFreightClass.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.NMFCSubClass = cbxNMFC.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsConsolidateMultiOrder = chkConsolidateMultiOrder.IsChecked.Value;
            Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsIncludeInnerCases = chkIncludeInnerCases.IsChecked.Value;
            if (rdClassNotAssignedByLineItem.IsChecked.Value)
                Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.LTLCommodities = SwanLeapCommodities.ClassNotAssignedByLineItem.ToString();
            else if (rdConsolidateByClass.IsChecked.Value)
            {
                Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.LTLCommodities = SwanLeapCommodities.ConsolidateByClass.ToString();
                Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.ConsolidationClass = cbxConsolidationClass.GetValueFromSelectedHierarchy();
            }

            #region API Option Settings
            bool requestNewToken = false;
            string oldPass = Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password;
            string oldUser = Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName;
            string oldMode = Config.Carrier.FreightPop.GeneralSetup.APIOptions.Mode;
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsFixedUserName = ctrlUserID.rdbtnFixed.IsChecked.Value;
            if (ctrlUserID.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName = ctrlUserID.txtFixed.Text;
            else
                Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName = ctrlUserID.cmbVariable.GetValueFromSelectedHierarchy();

            Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsFixedPassword = ctrlPassword.rdbtnFixed.IsChecked.Value;
            if (ctrlPassword.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password = "enc_" + Common.Helpers.EncryptionHelper.Encrypt(ctrlPassword.txtFixedPassword.Password);
            else
                Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password = ctrlPassword.cmbVariable.GetValueFromSelectedHierarchy();
            if (rdbtnLive.IsChecked.Value)
                Config.Carrier.FreightPop.GeneralSetup.APIOptions.Mode = FreightPopShipmentMode.Live.ToString();
            else
                Config.Carrier.FreightPop.GeneralSetup.APIOptions.Mode = FreightPopShipmentMode.Staging.ToString();
            if (Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName != oldUser || Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password != oldPass || Config.Carrier.FreightPop.GeneralSetup.APIOptions.Mode != oldMode)
            {
                requestNewToken = true;
            }
            if (requestNewToken)
            {

                try
                {
                    var w = new BackgroundWorker();
                    w.DoWork += (o, ea) => { new Library.Seed().SynchronizeFreightPOPCarriers(); };
                    w.RunWorkerCompleted += (o, ea) =>
                    {
                        if (ea.Error != null)
                            EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show(ea.Error.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    };
                    w.RunWorkerAsync();
                }
                catch { }
            }
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.GLCode = cbxGLCode.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.PackageType = cmbPackageType.Text;
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.Zoom = txtZoom.Text;
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.BottomHeight = txtBottomHeight.Text;
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsPrintBOL = chkPrintBOL.IsChecked.Value;
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsWaitForDispatch = chkWaitForDispatch.IsChecked.Value;
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.Sec =cmbSec.Text;
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsExpandOrigin = chkExpandOrigin.IsChecked.Value;
            Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsExpandDestination= chkExpandDestination.IsChecked.Value;
            #endregion
            #region Instruction Settings
            Config.Carrier.FreightPop.GeneralSetup.Instructions.IsFixedHandling = ctrlHandling.rdbtnFixed.IsChecked.Value;
            if (ctrlHandling.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FreightPop.GeneralSetup.Instructions.Handling= ctrlHandling.txtFixed.Text;
            else
                Config.Carrier.FreightPop.GeneralSetup.Instructions.Handling= ctrlHandling.cmbVariable.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.GeneralSetup.Instructions.IsFixedDelivery = ctrlDelivery.rdbtnFixed.IsChecked.Value;
            if (ctrlDelivery.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FreightPop.GeneralSetup.Instructions.Delivery = ctrlDelivery.txtFixed.Text;
            else
                Config.Carrier.FreightPop.GeneralSetup.Instructions.Delivery = ctrlDelivery.cmbVariable.GetValueFromSelectedHierarchy();
            #endregion
            Config.Carrier.FreightPop.GeneralSetup.Dock.Name = txtName.Text;
            Config.Carrier.FreightPop.GeneralSetup.Dock.OpeningTime = cmbOpeningTime.Text;
            Config.Carrier.FreightPop.GeneralSetup.Dock.ClosingTime = cmbClosingTime.Text;
            EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("General Setup has been successfully saved.");
        }
        private void chkPrintLabels_Checked(object sender, RoutedEventArgs e)
        {
            cmbQty.IsEnabled = true;
            lblQty.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        }

        private void chkPrintLabels_Unchecked(object sender, RoutedEventArgs e)
        {
            cmbQty.IsEnabled = false;
            lblQty.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(153, 201, 227));
        }
        private void chkWaitForDispatch_Checked(object sender, RoutedEventArgs e)
        {
            cmbSec.IsEnabled = true;
            lblSec.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        }

        private void chkWaitForDispatch_Unchecked(object sender, RoutedEventArgs e)
        {
            cmbSec.IsEnabled = false;
            lblSec.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(153, 201, 227)); 
        }
        private void TextBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            e.Handled = !EvlaVia.Helpers.Utils.IsTextAllowed(e.Text);
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }
        private void imgTest_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var w = new BackgroundWorker();
            w.DoWork += new DoWorkEventHandler(Test_DoWork);
            w.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spGeneralSetup.IsEnabled = true; ;
            };
            loadingControl.IsAdornerVisible = true;
            spGeneralSetup.IsEnabled = false;
            w.RunWorkerAsync();
        }

        private void Test_DoWork(object sender, DoWorkEventArgs e)
        {
            string user; string pass;
            FreightPopShipmentMode mode;
            try
            {
                mode = FreightPopShipmentMode.Staging;
                user = "";
                pass = "";
                Dispatcher.Invoke((Action)(() =>
                {
                    if (ctrlUserID.rdbtnFixed.IsChecked.Value)
                        user = ctrlUserID.txtFixed.Text;
                    else
                        user = Expressions.FormulaHelper.GetStringResult(ctrlUserID.cmbVariable.GetValueFromSelectedHierarchy());
                    if (ctrlPassword.rdbtnFixed.IsChecked.Value)
                        pass = ctrlPassword.txtFixedPassword.Password;
                    else
                        pass = Expressions.FormulaHelper.GetStringResult(ctrlPassword.cmbVariable.GetValueFromSelectedHierarchy());
                    if (rdbtnSandbox.IsChecked.Value)
                        mode = FreightPopShipmentMode.Staging;
                    else if (rdbtnLive.IsChecked.Value)
                        mode = FreightPopShipmentMode.Live;
                })
                );
                var res = Library.CarrierUtility.FreightPopConnect(user, pass, mode);
                if (res.Code != 200)
                {
                    Dispatcher.Invoke((Action)(() =>
                    {
                        string message = "";
                        foreach (var amsg in res.Data)
                            message += amsg + Environment.NewLine;
                        EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show(message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }));
                }
                else
                {
                    Dispatcher.Invoke((Action)(() =>
                    {
                        EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Tested Successfully.");
                    }));
                }
            }
            catch (Exception)
            {
                Dispatcher.Invoke((Action)(() =>
                {
                    EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Invalid login permissions.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
        }

        private void LTLCommodities_Checked(object sender, RoutedEventArgs e)
        {
            gridConsolidateByClass.Visibility = Visibility.Collapsed;
            if (rdConsolidateByClass.IsChecked.Value)
                cbxFreightClass.Visibility = gridConsolidateByClass.Visibility = Visibility.Visible;
        }

        private void chkUseAlternateWeight_Checked(object sender, RoutedEventArgs e)
        {
            if (chkUseAlternateWeight.IsChecked.Value)
            {
                if (chkOrderWeight.IsChecked.Value)
                    chkOrderWeight.IsChecked = false;
            }
        }

        private void chkOrderWeight_Checked(object sender, RoutedEventArgs e)
        {
            if (chkOrderWeight.IsChecked.Value)
            {
                if (chkUseAlternateWeight.IsChecked.Value)
                    chkUseAlternateWeight.IsChecked = false;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            string token = "";
            string baseUrl = ConfigurationManager.AppSettings["FreightPopTestUrl"];
            if (Config.Carrier.FreightPop.GeneralSetup.APIOptions.Mode == FreightPopShipmentMode.Live.ToString())
            {
                baseUrl = ConfigurationManager.AppSettings["FreightPopUrl"];
            }
            string username = Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName;
            if (!Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsFixedUserName)
            {
                username = Expressions.FormulaHelper.GetStringResult(Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName);
            }
            string password = Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password;
            if (password.StartsWith("enc_"))
            {
                password = Common.Helpers.EncryptionHelper.Decrypt(password.Replace("enc_", ""));
            }
            if (!Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsFixedPassword)
            {
                password = Expressions.FormulaHelper.GetStringResult(Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password);
            }
            var loginRes = new Common.Models.FreightPop.GetTokenRequest() {Username= username,Password= password };
            var tokenRes = EvlaVia.Helpers.ApiClient.PostJson<Common.Models.FreightPop.GetTokenRequest, Common.Models.FreightPop.GetTokenResponse>(baseUrl, "token/getToken", loginRes, "", "").Result;
            if (tokenRes?.Code == 200 || tokenRes?.Message== "Success")
            {
                token = tokenRes.Data.AccessToken;
            }
            else
            {
                EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Unable to get token. " + tokenRes?.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            
            List<string> reqOrder = new List<string>();
            reqOrder.Add(txtOrderId.Text);
            var ret= EvlaVia.Helpers.ApiClient.PostFreightPOPJson<string[], Common.Models.FreightPop.ShipmentResponse>(baseUrl, "order/deleteOrder",reqOrder.ToArray(),token).Result;

        }
        #endregion

        private void chkConsolidateMultiOrder_Checked(object sender, RoutedEventArgs e)
        {
            lblLTLCommodities.IsEnabled = spLTLCommosities.IsEnabled= chkConsolidateMultiOrder.IsChecked.Value;
            chkIncludeInnerCases.IsEnabled = !chkConsolidateMultiOrder.IsChecked.Value;
        }
    }
}
