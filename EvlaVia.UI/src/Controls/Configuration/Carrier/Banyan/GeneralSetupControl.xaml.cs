using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.Library.Shippers.Banyan.Api;
using EvlaVia.Library.Shippers.Banyan.Api.Enums;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using System.ComponentModel;
using System.Windows.Threading;


namespace EvlaVia.UI.Controls.Configuration.Carrier.Banyan
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        #region Constructor and LoadData

        private AdornedControl loadingControl = new AdornedControl();
        private Image img = new Image();
        

        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            
            lblPageTitle.Content = "General Setup";
            LoadSettings();
        }

        private void LoadSettings()
        {
            // Populate user ID and password variables
            ctrlUserID.cmbVariable.IsDisplayFormulaOnly = true;
            ctrlUserID.cmbVariable.Bind();

            ctrlPassword.cmbVariable.IsDisplayFormulaOnly = true;
            ctrlPassword.cmbVariable.Bind();
            ctrlPassword.ShowPasswordField();

            // Populate time values from 00:00 to 23:45 in 15-minute intervals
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
            cmbPickUpTime.ItemsSource = timeList;

            foreach (PackageTypes owPackageType in EnumHelper.EnumToList<PackageTypes>())
            {
                cmbPackageType.Items.Add(owPackageType.ToString());
            }

            foreach (EquipmentTypes owEquipmentType in EnumHelper.EnumToList<EquipmentTypes>())
            {
                cmbEquipmentType.Items.Add(owEquipmentType);
            }

            foreach (ServiceCodes owServiceCode in EnumHelper.EnumToList<ServiceCodes>())
            {
                cmbServiceCode.Items.Add(owServiceCode);
            }

            if (Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription)
            {
                ctrlGoodsDescription.rdbtnFixed.IsChecked = true;
                ctrlGoodsDescription.txtFixed.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.GoodsDescription;
            }
            else
            {
                ctrlGoodsDescription.rdbtnVariable.IsChecked = true;
                ctrlGoodsDescription.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.GoodsDescription);
            }

            if (Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedCustomerPO)
            {
                ctrlCustomerPONumber.rdbtnFixed.IsChecked = true;
                ctrlCustomerPONumber.txtFixed.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.CustomerPO;
            }
            else
            {
                ctrlCustomerPONumber.rdbtnVariable.IsChecked = true;
                ctrlCustomerPONumber.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.CustomerPO);
            }

            if (Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedInvoiceID)
            {
                ctrlInvoiceID.rdbtnFixed.IsChecked = true;
                ctrlInvoiceID.txtFixed.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.InvoiceID;
            }
            else
            {
                ctrlInvoiceID.rdbtnVariable.IsChecked = true;
                ctrlInvoiceID.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.InvoiceID);
            }

            cmbFreightClass.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.FreightClass;
            txtNMFCSubClass.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.NMFCSubClass;
            chkIsMultiLine.IsChecked = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsMultiLine;

            txtLbs.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.PalletWeight;
            txtWidth.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Width;
            txtHeight.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Height;
            txtLength.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Length;
            chkPrintLabels.IsChecked = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsPrintLabel;
           
            cmbQty.Text = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.QtyPallet;
            chkOrderWeight.IsChecked = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsUseOrderWeight;

            if (Config.Carrier.Banyan.GeneralSetup.APIOptions.IsFixedUserID)
            {
                ctrlUserID.rdbtnFixed.IsChecked = true;
                ctrlUserID.txtFixed.Text = Config.Carrier.Banyan.GeneralSetup.APIOptions.UserID;
            }
            else
            {
                ctrlUserID.rdbtnVariable.IsChecked = true;
                ctrlUserID.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Banyan.GeneralSetup.APIOptions.UserID);
            }

            var password = Config.Carrier.Banyan.GeneralSetup.APIOptions.Password;

            if (password.StartsWith("enc_"))
            {
                password = EncryptionHelper.Decrypt(password.Replace("enc_", ""));
            }

            if (Config.Carrier.Banyan.GeneralSetup.APIOptions.IsFixedPassword)
            {
                ctrlPassword.rdbtnFixed.IsChecked = true;
                ctrlPassword.txtFixedPassword.Password = password;
            }
            else
            {
                ctrlPassword.rdbtnVariable.IsChecked = true;
                ctrlPassword.cmbVariable.SetSelectedItemFromValue(password);
            }

            txtAPiKey.Text = Config.Carrier.Banyan.GeneralSetup.APIOptions.APIKey;
            cmbServiceCode.Text = Config.Carrier.Banyan.GeneralSetup.APIOptions.ServiceCode;
            cmbEquipmentType.Text = Config.Carrier.Banyan.GeneralSetup.APIOptions.EquipmentType;
            cmbPackageType.Text = Config.Carrier.Banyan.GeneralSetup.APIOptions.PackageType;
            cbxBillingId.SetSelectedItemFromValue(Config.Carrier.Banyan.GeneralSetup.APIOptions.BillingID);

            if (Config.Carrier.Banyan.GeneralSetup.APIOptions.Mode == BanyanShipmentMode.Logistics.ToString())
            {
                rdbtnLogistics.IsChecked = true;
            }
            else if (Config.Carrier.Banyan.GeneralSetup.APIOptions.Mode == BanyanShipmentMode.Integration.ToString())
            {
                rdbtnIntegration.IsChecked = true;
            }

            chkCreateLoadPendingStatus.IsChecked = Config.Carrier.Banyan.GeneralSetup.APIOptions.IsCreateLoadPendingStatus;
            chkPrintBOL.IsChecked = Config.Carrier.Banyan.GeneralSetup.APIOptions.IsPrintBOL;

            if (Config.Carrier.Banyan.GeneralSetup.Instructions.IsFixedHandling)
            {
                ctrlHandling.rdbtnFixed.IsChecked = true;
                ctrlHandling.txtFixed.Text = Config.Carrier.Banyan.GeneralSetup.Instructions.Handling;
            }
            else
            {
                ctrlHandling.rdbtnVariable.IsChecked = true;
                ctrlHandling.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Banyan.GeneralSetup.Instructions.Handling);
            }

            if (Config.Carrier.Banyan.GeneralSetup.Instructions.IsFixedPickUp)
            {
                ctrlPickUp.rdbtnFixed.IsChecked = true;
                ctrlPickUp.txtFixed.Text = Config.Carrier.Banyan.GeneralSetup.Instructions.PickUp;
            }
            else
            {
                ctrlPickUp.rdbtnVariable.IsChecked = true;
                ctrlPickUp.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Banyan.GeneralSetup.Instructions.PickUp);
            }

            if (Config.Carrier.Banyan.GeneralSetup.Instructions.IsFixedDelivery)
            {
                ctrlDelivery.rdbtnFixed.IsChecked = true;
                ctrlDelivery.txtFixed.Text = Config.Carrier.Banyan.GeneralSetup.Instructions.Delivery;
            }
            else
            {
                ctrlDelivery.rdbtnVariable.IsChecked = true;
                ctrlDelivery.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Banyan.GeneralSetup.Instructions.Delivery);
            }

            txtName.Text = Config.Carrier.Banyan.GeneralSetup.Dock.Name;
            cmbOpeningTime.Text = Config.Carrier.Banyan.GeneralSetup.Dock.OpeningTime;
            cmbClosingTime.Text = Config.Carrier.Banyan.GeneralSetup.Dock.ClosingTime;
            cmbPickUpTime.Text = Config.Carrier.Banyan.GeneralSetup.Dock.PickUpTime;
    

        }
        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
                if (EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}" +
                   $".{Environment.NewLine}{Environment.NewLine}" +
                    "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                    return;

            if (!Config.IsConfigurationAccess)
            {
                var passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordWindow.ShowDialog().Value)
                    return;
            }

            this.SaveSettings();
        }

        private void SaveSettings()
        {
            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription = ctrlGoodsDescription.rdbtnFixed.IsChecked.Value;
            if (ctrlGoodsDescription.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.GoodsDescription = ctrlGoodsDescription.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.GoodsDescription = ctrlGoodsDescription.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedCustomerPO = ctrlCustomerPONumber.rdbtnFixed.IsChecked.Value;
            if (ctrlCustomerPONumber.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.CustomerPO = ctrlCustomerPONumber.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.CustomerPO = ctrlCustomerPONumber.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedInvoiceID = ctrlInvoiceID.rdbtnFixed.IsChecked.Value;
            if (ctrlInvoiceID.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.InvoiceID = ctrlInvoiceID.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.InvoiceID = ctrlInvoiceID.cmbVariable.GetValueFromSelectedHierarchy();
            }



            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.FreightClass = cmbFreightClass.Text;
            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.NMFCSubClass = txtNMFCSubClass.Text;
            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsMultiLine = chkIsMultiLine.IsChecked.Value;

            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.PalletWeight = txtLbs.Text;
            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Width = txtWidth.Text;
            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Height = txtHeight.Text;
            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Length = txtLength.Text;
            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsPrintLabel = chkPrintLabels.IsChecked.Value;

            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.QtyPallet = cmbQty.Text;
            Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsUseOrderWeight = chkOrderWeight.IsChecked.Value;

            Config.Carrier.Banyan.GeneralSetup.APIOptions.IsFixedUserID = ctrlUserID.rdbtnFixed.IsChecked.Value;
            if (ctrlUserID.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.APIOptions.UserID = ctrlUserID.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Banyan.GeneralSetup.APIOptions.UserID = ctrlUserID.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Banyan.GeneralSetup.APIOptions.IsFixedPassword = ctrlPassword.rdbtnFixed.IsChecked.Value;
            if (ctrlPassword.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.APIOptions.Password = "enc_" + EncryptionHelper.Encrypt(ctrlPassword.txtFixedPassword.Password);
            }
            else
            {
                Config.Carrier.Banyan.GeneralSetup.APIOptions.Password = ctrlPassword.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Banyan.GeneralSetup.APIOptions.APIKey = txtAPiKey.Text;
            Config.Carrier.Banyan.GeneralSetup.APIOptions.ServiceCode = cmbServiceCode.Text;
            Config.Carrier.Banyan.GeneralSetup.APIOptions.EquipmentType = cmbEquipmentType.Text;
            Config.Carrier.Banyan.GeneralSetup.APIOptions.PackageType = cmbPackageType.Text;

            Config.Carrier.Banyan.GeneralSetup.APIOptions.BillingID = cbxBillingId.GetValueFromSelectedHierarchy();

            if (rdbtnIntegration.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.APIOptions.Mode = BanyanShipmentMode.Integration.ToString();
            }
            else if (rdbtnLogistics.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.APIOptions.Mode = BanyanShipmentMode.Logistics.ToString();
            }

            Config.Carrier.Banyan.GeneralSetup.APIOptions.IsCreateLoadPendingStatus = chkCreateLoadPendingStatus.IsChecked.Value;
            Config.Carrier.Banyan.GeneralSetup.APIOptions.IsPrintBOL = chkPrintBOL.IsChecked.Value;


            Config.Carrier.Banyan.GeneralSetup.Instructions.IsFixedHandling = ctrlHandling.rdbtnFixed.IsChecked.Value;
            if (ctrlHandling.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.Instructions.Handling = ctrlHandling.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Banyan.GeneralSetup.Instructions.Handling = ctrlHandling.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Banyan.GeneralSetup.Instructions.IsFixedPickUp = ctrlPickUp.rdbtnFixed.IsChecked.Value;
            if (ctrlPickUp.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.Instructions.PickUp = ctrlPickUp.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Banyan.GeneralSetup.Instructions.PickUp = ctrlPickUp.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Banyan.GeneralSetup.Instructions.IsFixedDelivery = ctrlDelivery.rdbtnFixed.IsChecked.Value;
            if (ctrlDelivery.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Banyan.GeneralSetup.Instructions.Delivery = ctrlDelivery.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Banyan.GeneralSetup.Instructions.Delivery = ctrlDelivery.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Banyan.GeneralSetup.Dock.Name = txtName.Text;
            Config.Carrier.Banyan.GeneralSetup.Dock.OpeningTime = cmbOpeningTime.Text;
            Config.Carrier.Banyan.GeneralSetup.Dock.ClosingTime = cmbClosingTime.Text;
            Config.Carrier.Banyan.GeneralSetup.Dock.PickUpTime = cmbPickUpTime.Text;
            
            EvlaViaMessageBox.Show("General Setup has been successfully saved.");
        }

        #endregion


        #region Events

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

        private void chkWaitForDispatch_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void chkWaitForDispatch_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }
        #endregion

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }

        private void imgTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += Test_DoWork;
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spGeneralSetup.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            spGeneralSetup.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        private void Test_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BanyanShipmentMode mode = BanyanShipmentMode.Integration;
                string userID = "";
                string password = "";
                string apiKey = "";

                Dispatcher.Invoke(() => {
                    // UserID
                    if (ctrlUserID.rdbtnFixed.IsChecked.Value)
                    {
                        userID = ctrlUserID.txtFixed.Text;
                    }
                    else
                    {
                        userID = FormulaHelper.GetStringResult(ctrlUserID.cmbVariable.GetValueFromSelectedHierarchy());
                    }

                    // Password
                    if (ctrlPassword.rdbtnFixed.IsChecked.Value)
                    {
                        password = ctrlPassword.txtFixedPassword.Password;
                    }
                    else
                    {
                        password = FormulaHelper.GetStringResult(ctrlPassword.cmbVariable.GetValueFromSelectedHierarchy());
                    }

                    apiKey = txtAPiKey.Text;

                    if (rdbtnIntegration.IsChecked.Value)
                    {
                        mode = BanyanShipmentMode.Integration;
                    }
                    else if (rdbtnLogistics.IsChecked.Value)
                    {
                        mode = BanyanShipmentMode.Logistics;
                    }
                });

                ServiceResponse res = CarrierUtility.IsBanyanConnect(userID, password, apiKey,mode);

                if (!res.IsSucceeded)
                {
                    Dispatcher.Invoke(() => {
                        EvlaViaMessageBox.Show(res.Message.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });

                }
                else
                {
                    Dispatcher.Invoke(() => {
                        EvlaViaMessageBox.Show($"Tested Successfully.");
                    });
                }
            }
            catch (Exception ex)
            {
                Dispatcher.Invoke(() => {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });

            }

        }

        private void chkIsMultiLine_Checked(object sender, RoutedEventArgs e)
        {

            gridGoodsDescription.IsEnabled = lblNMFC.IsEnabled = txtNMFCSubClass.IsEnabled = lbFreightClass.IsEnabled = cmbFreightClass.IsEnabled = spPalletAttributes.IsEnabled = true;
            if (chkIsMultiLine.IsChecked.Value)
            {
                gridGoodsDescription.IsEnabled = lblNMFC.IsEnabled = txtNMFCSubClass.IsEnabled = lbFreightClass.IsEnabled = cmbFreightClass.IsEnabled = spPalletAttributes.IsEnabled = false;
            }

        }
    }
}
