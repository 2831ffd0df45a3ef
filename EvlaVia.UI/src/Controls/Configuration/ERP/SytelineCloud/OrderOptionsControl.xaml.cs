using EvlaVia.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.Syteline;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Windows;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;

namespace EvlaVia.UI.Controls.Configuration.ERP.SytelineCloud
{
	/// <summary>
	/// Interaction logic for OrderOptionsControl.xaml
	/// </summary>
	public partial class OrderOptionsControl : System.Windows.Controls.UserControl
	{
		Image img = new Image();
		public OrderOptionsControl()
		{
			InitializeComponent();
		}

		private void LoadSettings()
		{
			   
			chkUtilizeOrderQty.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUtilizeOrderQty;
			chkInsertBol.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertBolData;
			chkInsertEdiBol.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertEdiBolRecords;
			chkInsertDataCollection.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.isInsertDataCollection;
			chkInsertDataCollectionPickPackShip.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.isInsertDataCollectionPickPackShip;


			cbDropShipIf.IsDisplayFormulaOnly = true;
			cbDropShipIf.FormulaReturnType = typeof(bool); ;
			cbDropShipIf.Bind();

			this.cbShipCodeOverride.IsNotDisplayEvlaVia = true;
			this.cbShipCodeOverride.Bind();

			cbDropShipIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipIf);
			cbDropShipCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipCompany);
			cbOrderLength.Text = Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.OrderLength;
			cbShipCodeOverride.SetSelectedItemFromValue(Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride);
			cbxPickedStateIf.IsDisplayFormulaOnly = true;
			cbxPickedStateIf.FormulaReturnType = typeof(bool); ;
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
				chkPickPackShip.IsChecked = true; //Set to Pick Pack Ship Mode 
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

			if (chkInsertBol.IsChecked.Value == true)
			{
				chkInsertEdiBol.IsEnabled = true;
			}
			else
			{
				chkInsertEdiBol.IsChecked = false;
			}
			cbEdiOrderIf.IsDisplayFormulaOnly = true;
			cbEdiOrderIf.FormulaReturnType = typeof(bool); ;
			cbEdiOrderIf.Bind();

			cbEdiOrderIf.SetSelectedItemFromValue(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.EdiOrderIf);

			if (chkInsertEdiBol.IsChecked.Value == true)
			{
				cbEdiOrderIf.IsEnabled = true;
			}
			chkInsertOrderNotes.IsChecked = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertShipmentDetailsAsOrderNotes;
			txtNoteHeaderToken.Text = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteHeaderToken;
			txtNoteType.Text = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.NoteType;

			if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsFixedCreatedBy)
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
			this.cmbZipLengthToMatchParent.Text = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder;
			this.chkCustomerNumberMultiShipCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode;
			this.chkShippingInstructionCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode;
			this.chkFreightPaymentTerms.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsFreightPaymentTerms;



		}

		private void SaveSettings()
		{
			Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUtilizeOrderQty = chkUtilizeOrderQty.IsChecked.Value;
			Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertBolData = chkInsertBol.IsChecked.Value;
			Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertEdiBolRecords = chkInsertEdiBol.IsChecked.Value;
			Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.isInsertDataCollection = chkInsertDataCollection.IsChecked.Value;
			Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.isInsertDataCollectionPickPackShip = chkInsertDataCollectionPickPackShip.IsChecked.Value;

			if (chkInsertEdiBol.IsChecked.Value == true)
			{
				Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.EdiOrderIf = this.cbEdiOrderIf.GetValueFromSelectedHierarchy();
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
			Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = this.cbShipCodeOverride.GetValueFromSelectedHierarchy();

			Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder = cmbZipLengthToMatchParent.Text;
			Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode = chkCustomerNumberMultiShipCode.IsChecked.Value;
			Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode = chkShippingInstructionCode.IsChecked.Value;
			Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsFreightPaymentTerms = chkFreightPaymentTerms.IsChecked.Value;

			if (chkPickPackShip.IsChecked.Value) //IF Pick Pack Ship, Mode saved is PickPackShip
			{
				Config.ERP.Syteline.Mode = SytelineConfigMode.PickPackShip; //IF Pick Pack Ship, Mode saved is PickPackShip
			}
			else if (rbCO.IsChecked.Value)
			{
				Config.ERP.Syteline.Mode = SytelineConfigMode.CO; //Else Mode saved is CustomerOrderMode
			}
			else if (rbSRO.IsChecked.Value)
			{
				Config.ERP.Syteline.Mode = SytelineConfigMode.SRO;
			}
			else
			{
				Config.ERP.Syteline.Mode = SytelineConfigMode.TRO;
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
			Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.ParcelExceeds =txtParcelExceeds.Text;
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			var wind = Window.GetWindow(this);
			if (wind == null)
			{
				return;
			}

			var PageTitle = wind.FindName("lblPageTitle") as Label;
			img = wind.FindName("btnSave") as Image;
			img.Visibility = Visibility.Visible;
			img.MouseDown += Img_MouseDown;

			PageTitle.Content = "Order Processing";
			LoadSettings();
		}

		private void Img_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
			{
				if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
				{
					return;
				}
			}

			if (!Config.IsConfigurationAccess)
			{
				PasswordProtectionWindow pswdProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
				if (!(bool)pswdProtectionWindow.ShowDialog())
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
			if (this.chkInsertBol.IsChecked.Value == true)
			{
				this.chkInsertEdiBol.IsEnabled = true;
			}
			else
			{
				this.chkInsertEdiBol.IsChecked = false;
				this.chkInsertEdiBol.IsEnabled = false;
				this.cbEdiOrderIf.IsEnabled = false;

			}
		}

		private void chkInsertEdiBol_Click(object sender, RoutedEventArgs e)
		{
			if (this.chkInsertEdiBol.IsChecked.Value == true)
			{
				this.cbEdiOrderIf.IsEnabled = true;
			}
			else
			{
				this.cbEdiOrderIf.IsEnabled = false;
			}
		}

		private void rdbtnFixed_Checked(object sender, RoutedEventArgs e)
		{
			if (txtCreatedByFixed == null)
			{
 				return;
			}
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
			if (txtUpdatedByFixed == null)
			{
				return;
			}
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
			if (spDefault.Visibility == Visibility.Visible) // Enable Pick Pack Ship
			{
				Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.ShipmentOrderMode = Config.ERP.Syteline.Mode;
				Config.ERP.Syteline.Mode = SytelineConfigMode.PickPackShip;

				spPickPackShip.Visibility = Visibility.Visible;
				lblInputPanel2Title.Content = "PICK/PACK/SHIP SETTINGS";
				spDefault.Visibility = Visibility.Collapsed;

				chkDynamicDocumentModeSwitching.IsChecked = false;
				EnableDisableDynamicDocumentMode(false);
			}
			else  // Disable Pick Pack Ship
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

		void SetShipmentDocumentMode()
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
		void EnableDisableDynamicDocumentMode(bool flag)
		{
			chkDynamicDocumentModeSwitching.IsEnabled = flag;
			lblShipmentDocumentMode.IsEnabled = flag;
			rbCO.IsEnabled = rbSRO.IsEnabled = rbTRO.IsEnabled = flag;
		}

		private void chkShipmentPickPackShip_Checked(object sender, RoutedEventArgs e)
		{
			EnableDisableShipmentTableOptions(chkShipmentPickPackShip.IsChecked.Value);
		}

		void EnableDisableShipmentTableOptions(bool flag)
		{
			chkProNumber.IsEnabled = chkTrackingNumber.IsEnabled = chkTrackingUrl.IsEnabled = chkShipDate.IsEnabled = chkQtyPackages.IsEnabled = chkWeight.IsEnabled = flag;
			chkUpdateCoShipPickPackShip.IsEnabled = flag;

			if (!flag)
			{
				chkUpdateCoShipPickPackShip.IsChecked = false;
			}
		}

		private void txtParcelExceeds_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			e.Handled = !Utils.IsTextAllowed(e.Text);
		}
	}
}
