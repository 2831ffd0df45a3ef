using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Syteline
{
    /// <summary>
    /// Interaction logic for OrderOptionsControl.xaml
    /// </summary>
    public partial class OrderOptionsControl : UserControl
    {
        Image img = new Image();

        public OrderOptionsControl()
        {
            InitializeComponent();
        }

        #region private functions

        private void LoadSettings()
        {
            chkUtilizeOrderQty.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUtilizeOrderQty;
            chkInsertBol.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertBolData;
            chkInsertEdiBol.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertEdiBolRecords;
            cbDropShipIf.IsDisplayFormulaOnly = true;
            cbDropShipIf.FormulaReturnType = typeof(bool);
            cbDropShipIf.Bind();
            cbShipCodeOverride.IsNotDisplayEvlaVia = true;
            cbShipCodeOverride.Bind();
            cbDropShipIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipIf);
            cbDropShipCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipCompany);
            cbOrderLength.Text = Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.OrderLength;
            cbShipCodeOverride.SetSelectedItemFromValue(Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride);
            cbxPickedStateIf.IsDisplayFormulaOnly = true;
            cbxPickedStateIf.FormulaReturnType = typeof(bool);
            cbxPickedStateIf.Bind();
            cbxPickedStateIf.SetSelectedItemFromValue(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.PickedStateIf);
            chkShipmentPickPackShip.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertUpdateShipment;
            chkUpdateCoShipPickPackShip.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUpdateCoShip_PickPackShip;
            chkProNumber.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsProNumber;
            chkTrackingNumber.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsTrackingNumber;
            chkTrackingUrl.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsTrackingUrl;
            chkShipDate.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsShipDate;
            chkQtyPackages.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsQtyPackages;
            chkWeight.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsWeight;
            txtParcelExceeds.Text = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.ParcelExceeds;

            chkAllowModeSwitching.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowParentModeSwitching;

            if (Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip)
            {
                chkPickPackShip.IsChecked = true;
                spPickPackShip.Visibility = Visibility.Visible;
                lblInputPanel2Title.Content = "PICK/PACK/SHIP SETTINGS";
                spDefault.Visibility = Visibility.Collapsed;
                EnableDisableDynamicDocumentMode(false);
            }
            else
            {
                chkDynamicDocumentModeSwitching.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.IsDynamicDocumentModeSwitching;
                SetShipmentDocumentMode();
            }
            
            if (chkInsertBol.IsChecked.Value)
            {
                chkInsertEdiBol.IsEnabled = true;
            }
            else
            {
                chkInsertEdiBol.IsChecked = false;
            }

            cbEdiOrderIf.IsDisplayFormulaOnly = true;
            cbEdiOrderIf.FormulaReturnType = typeof(bool);
            cbEdiOrderIf.Bind();
            cbEdiOrderIf.SetSelectedItemFromValue(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.EdiOrderIf);
            if (chkInsertEdiBol.IsChecked.Value)
            {
                cbEdiOrderIf.IsEnabled = true;
            }

            chkInsertOrderNotes.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertShipmentDetailsAsOrderNotes;
            txtNoteHeaderToken.Text = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteHeaderToken;
            txtNoteType.Text = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteType;
            if(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsFixedCreatedBy)
            {
                rdbtnCreatedBy.IsChecked = true;
                txtCreatedByFixed.Text = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.CreatedBy;
            }
            else
            {
                rdbtnCreatedByVariable.IsChecked = true;
                cmbCreatedByVariable.SetSelectedItemFromValue(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.CreatedBy);
            }

            if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsFixedUpdatedBy)
            {
                rdbtnUpdatedBy.IsChecked = true;
                txtUpdatedByFixed.Text = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.UpdatedBy;
            }
            else
            {
                rdbtnUpdatedByVariable.IsChecked = true;
                cmbUpdatedByVariable.SetSelectedItemFromValue(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.UpdatedBy);
            }

            chkIncludeTrackingUrl.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsIncludeTrackingUrl;

            cmbZipLengthToMatchParent.Text = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder;
            chkCustomerNumberMultiShipCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode;
            chkShippingInstructionCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode;
            chkFreightPaymentTerms.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsFreightPaymentTerms;
        }

        private void SaveSettings()
        {
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUtilizeOrderQty = chkUtilizeOrderQty.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertBolData = chkInsertBol.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertEdiBolRecords = chkInsertEdiBol.IsChecked.Value;
            if (chkInsertEdiBol.IsChecked.Value)
            {
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.EdiOrderIf = cbEdiOrderIf.GetValueFromSelectedHierarchy();
            }
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertShipmentDetailsAsOrderNotes = chkInsertOrderNotes.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteHeaderToken = txtNoteHeaderToken.Text;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteType = txtNoteType.Text;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsFixedCreatedBy = rdbtnCreatedBy.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsFixedUpdatedBy = rdbtnUpdatedBy.IsChecked.Value;
            if (rdbtnCreatedBy.IsChecked.Value)
            {
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.CreatedBy = txtCreatedByFixed.Text;
            }
            else
            {
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.CreatedBy = cmbCreatedByVariable.GetValueFromSelectedHierarchy();
            }

            if (rdbtnUpdatedBy.IsChecked.Value)
            {
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.UpdatedBy = txtUpdatedByFixed.Text;
            }
            else
            {
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.UpdatedBy = cmbUpdatedByVariable.GetValueFromSelectedHierarchy();
            }
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsIncludeTrackingUrl = chkIncludeTrackingUrl.IsChecked.Value;

            Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowParentModeSwitching = chkAllowModeSwitching.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.DropShipIf = cbDropShipIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.DropShipCompany = cbDropShipCompany.GetValueFromSelectedHierarchy();
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.IsDynamicDocumentModeSwitching = chkDynamicDocumentModeSwitching.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.OrderLength = cbOrderLength.Text;
            Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = cbShipCodeOverride.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder = cmbZipLengthToMatchParent.Text;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode = chkCustomerNumberMultiShipCode.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode = chkShippingInstructionCode.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsFreightPaymentTerms = chkFreightPaymentTerms.IsChecked.Value;


            if (chkPickPackShip.IsChecked.Value)
            {
                Config.ERP.Syteline.Mode = SytelineConfigMode.PickPackShip;
            }
            else
            {
                if (rbCO.IsChecked.Value)
                {
                    Config.ERP.Syteline.Mode = SytelineConfigMode.CO;
                }
                else if (rbSRO.IsChecked.Value)
                {
                    Config.ERP.Syteline.Mode = SytelineConfigMode.SRO;
                }
                else
                {
                    Config.ERP.Syteline.Mode = SytelineConfigMode.TRO;
                }
            }
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.PickedStateIf = cbxPickedStateIf.GetValueFromSelectedHierarchy();
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertUpdateShipment = chkShipmentPickPackShip.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUpdateCoShip_PickPackShip = chkUpdateCoShipPickPackShip.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsProNumber = chkProNumber.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsTrackingNumber = chkTrackingNumber.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsTrackingUrl = chkTrackingUrl.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsShipDate = chkShipDate.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsQtyPackages = chkQtyPackages.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsWeight = chkWeight.IsChecked.Value;
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.ParcelExceeds = txtParcelExceeds.Text;
        }
        #endregion

        #region Events
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window != null)
            {
                Label lbl = window.FindName("lblPageTitle") as Label;
                img = window.FindName("btnSave") as Image;
                img.Visibility = Visibility.Visible;
                img.MouseDown += Img_MouseDown;
                lbl.Content = "Order Processing";
                LoadSettings();
            }
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            if (!Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                {
                    return;
                }
            }
            SaveSettings();
            EvlaViaMessageBox.Show("Order Processing has been saved successfully.");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        private void chkInsertBol_Click(object sender, RoutedEventArgs e)
        {
            if (chkInsertBol.IsChecked.Value)
            {
                chkInsertEdiBol.IsEnabled = true;
            }
            else
            {
                chkInsertEdiBol.IsChecked = false;
                chkInsertEdiBol.IsEnabled = false;
                cbEdiOrderIf.IsEnabled = false;
            }
        }

        private void chkInsertEdiBol_Click(object sender, RoutedEventArgs e)
        {
            if (chkInsertEdiBol.IsChecked.Value)
            {
                cbEdiOrderIf.IsEnabled = true;
            }
            else
            {
                cbEdiOrderIf.IsEnabled = false;
            }
        }
        
        private void rdbtnFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (txtCreatedByFixed == null) return;
            if (rdbtnCreatedBy.IsChecked.Value)
            {
                txtCreatedByFixed.Visibility = Visibility.Visible;
                cmbCreatedByVariable.Visibility = Visibility.Collapsed;
            }
            else
            {
                txtCreatedByFixed.Visibility = Visibility.Collapsed;
                cmbCreatedByVariable.Visibility = Visibility.Visible;
            }
        }

        private void rdbtnUpdatedBy_Checked(object sender, RoutedEventArgs e)
        {
            if (txtUpdatedByFixed == null) return;
            if (rdbtnUpdatedBy.IsChecked.Value)
            {
                txtUpdatedByFixed.Visibility = Visibility.Visible;
                cmbUpdatedByVariable.Visibility = Visibility.Collapsed;
            }
            else
            {
                txtUpdatedByFixed.Visibility = Visibility.Collapsed;
                cmbUpdatedByVariable.Visibility = Visibility.Visible;
            }
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }
        
        private void ShipmentMode_Checked(object sender, RoutedEventArgs e)
        {
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode = Config.ERP.Syteline.Mode;
            if (rbCO.IsChecked.Value)
            {
                Config.ERP.Syteline.Mode = SytelineConfigMode.CO;
            }
            else if (rbSRO.IsChecked.Value)
            {
                Config.ERP.Syteline.Mode = SytelineConfigMode.SRO;
            }
            else if (rbTRO.IsChecked.Value)
            {
                Config.ERP.Syteline.Mode = SytelineConfigMode.TRO;
            }
            LoadSettings();
        }

        private void chkPickPackShip_Click(object sender, RoutedEventArgs e)
        {
            if (spDefault.Visibility == Visibility.Visible)
            {
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode = Config.ERP.Syteline.Mode;
                Config.ERP.Syteline.Mode = SytelineConfigMode.PickPackShip;
                spPickPackShip.Visibility = Visibility.Visible;
                lblInputPanel2Title.Content = "PICK/PACK/SHIP SETTINGS";
                spDefault.Visibility = Visibility.Collapsed;
                chkDynamicDocumentModeSwitching.IsChecked = false;
                EnableDisableDynamicDocumentMode(false);
            }
            else
            {
                Config.ERP.Syteline.Mode = Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode;
                Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode = SytelineConfigMode.PickPackShip;
                spPickPackShip.Visibility = Visibility.Collapsed;
                spDefault.Visibility = Visibility.Visible;
                lblInputPanel2Title.Content = "LINE ITEM DATA";
                EnableDisableDynamicDocumentMode(true);
                SetShipmentDocumentMode();
            }
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowParentModeSwitching = chkAllowModeSwitching.IsChecked.Value;
            LoadSettings();
        }

        private void SetShipmentDocumentMode()
        {
            if (Config.ERP.Syteline.Mode == SytelineConfigMode.CO)
            {
                rbCO.IsChecked = true;
            }
            else if (Config.ERP.Syteline.Mode == SytelineConfigMode.SRO)
            {
                rbSRO.IsChecked = true;
            }
            else
            {
                rbTRO.IsChecked = true;
            }
        }

        private void EnableDisableDynamicDocumentMode(bool flag)
        {
            chkDynamicDocumentModeSwitching.IsEnabled = flag;
            lblShipmentDocumentMode.IsEnabled = flag;
            rbSRO.IsEnabled = rbTRO.IsEnabled = rbCO.IsEnabled = flag;
        }

        private void chkShipmentPickPackShip_Checked(object sender, RoutedEventArgs e)
        {
            EnableDisableShipmentTableOptions(chkShipmentPickPackShip.IsChecked.Value);
        }

        private void EnableDisableShipmentTableOptions(bool flag)
        {
            chkProNumber.IsEnabled = chkTrackingNumber.IsEnabled = chkTrackingUrl.IsEnabled 
                = chkShipDate.IsEnabled = chkQtyPackages.IsEnabled 
                = chkWeight.IsEnabled = flag;
            chkUpdateCoShipPickPackShip.IsEnabled = flag;
            if(!flag)
            {
                chkUpdateCoShipPickPackShip.IsChecked = false;
            }
        }

        private void txtParcelExceeds_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }
        #endregion

    }
}
