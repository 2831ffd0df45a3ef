using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using static EvlaVia.Configuration.Config;

namespace EvlaVia.UI.Controls.Configuration.Carrier.UPS
{
	/// <summary>
	/// Interaction logic for SpecialServicesControl.xaml
	/// </summary>
	public partial class SpecialServicesControl : UserControl
	{
		private Image img = new Image();
		private string shipFromCountry = "";

		public SpecialServicesControl()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			var unSecuredComboBox = cbxUnSecuredStandard.FindName("comboBox") as ComboBoxTreeView;
			unSecuredComboBox.OnTreeViewClicked += UnSecuredStandard_OnTreeViewClicked;

			var securedComboBox = cbxSecuredCashierCheck.FindName("comboBox") as ComboBoxTreeView;
			securedComboBox.OnTreeViewClicked += SecuredCashierCheck_OnTreeViewClicked;

            Window window = Window.GetWindow(this);
            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += SpecialServices_SaveClick;
            lblPageTitle.Content = "Special Services";
            LoadSettings();
        }

		private void SecuredCashierCheck_OnTreeViewClicked(object sender, RoutedEventArgs e)
		{
			var treeView = sender as ComboBoxTreeView;

			SecuredDivideEqually.IsEnabled = SecuredOperatorAssignValue.IsEnabled = SecuredTotalValueOnLastBox.IsEnabled = chkSecuredShippingCharges.IsEnabled = cbxCODAmount.IsEnabled = lblAmount.IsEnabled = false;

			if (treeView.SelectedItem != null && ((SomeHierarchyViewModel)treeView.SelectedItem).DisplayValuePath.Trim() != string.Empty)
			{
				SecuredDivideEqually.IsEnabled = SecuredOperatorAssignValue.IsEnabled = SecuredTotalValueOnLastBox.IsEnabled = chkSecuredShippingCharges.IsEnabled = cbxCODAmount.IsEnabled = lblAmount.IsEnabled = true;

				if (shipFromCountry == "Canada")
				{
					chkSecuredShippingCharges.IsChecked = false;
					chkSecuredShippingCharges.IsEnabled = false;
				}
			}

			if (cbxUnSecuredStandard.ComboBox.SelectedItem != null && ((SomeHierarchyViewModel)cbxUnSecuredStandard.ComboBox.SelectedItem).DisplayValuePath.Trim() != string.Empty)
			{
				cbxCODAmount.IsEnabled = lblAmount.IsEnabled = true;
			}
		}

		private void UnSecuredStandard_OnTreeViewClicked(object sender, RoutedEventArgs e)
		{
			var treeView = sender as ComboBoxTreeView;

			UnsecuredDivideEqually.IsEnabled = UnsecuredOperatorAssignValue.IsEnabled = UnsecuredTotalValueOnLastBox.IsEnabled = chkUnsecuredShippingCharges.IsEnabled = cbxCODAmount.IsEnabled = lblAmount.IsEnabled = false;

			if (treeView.SelectedItem != null && ((SomeHierarchyViewModel)treeView.SelectedItem).DisplayValuePath.Trim() != string.Empty)
			{
				UnsecuredDivideEqually.IsEnabled = UnsecuredOperatorAssignValue.IsEnabled = UnsecuredTotalValueOnLastBox.IsEnabled = chkUnsecuredShippingCharges.IsEnabled = cbxCODAmount.IsEnabled = lblAmount.IsEnabled = true;

				if (shipFromCountry == "Canada")
				{
					chkUnsecuredShippingCharges.IsChecked = false;
					chkUnsecuredShippingCharges.IsEnabled = false;
				}
			}

			if (cbxSecuredCashierCheck.ComboBox.SelectedItem != null && ((SomeHierarchyViewModel)cbxSecuredCashierCheck.ComboBox.SelectedItem).DisplayValuePath.Trim() != string.Empty)
			{
				cbxCODAmount.IsEnabled = lblAmount.IsEnabled = true;
			}
		}

		void SpecialServices_SaveClick(object sender, MouseButtonEventArgs e)
		{
			if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
			{
				string strText = "Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?";

				MessageBoxResult result = EvlaViaMessageBox.Show(strText, "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);

				if (result != MessageBoxResult.Yes)
					return;
			}

			if (!Config.IsConfigurationAccess)
			{
				var passwordWindow = new PasswordProtectionWindow("CustomerCofig");
				if (!passwordWindow.ShowDialog().Value) return;
			}
			SaveSettings();
		}

		private void SaveSettings()
		{
			if (!IsValidate()) return;

			Config.Carrier.UPS.SpecialService.FreightPaymentTerms.BillRecipientIf = cbxBillRecipient.GetValueFromSelectedHierarchy();
			Config.Carrier.UPS.SpecialService.FreightPaymentTerms.Bill3rdPartyIf = cbxBill3rdParty.GetValueFromSelectedHierarchy();
			Config.Carrier.UPS.SpecialService.FreightPaymentTerms.BillConsigneeIf = cbxBillConsignee.GetValueFromSelectedHierarchy();
			Config.Carrier.UPS.SpecialService.FreightPaymentTerms.BillingAccount = cbxBillingAccount.GetValueFromSelectedHierarchy();
			Config.Carrier.UPS.SpecialService.CODTerms.UnsecuredStandard = cbxUnSecuredStandard.GetValueFromSelectedHierarchy();
			if (cbxUnSecuredStandard.GetValueFromSelectedHierarchy().Trim() != string.Empty)
			{
				string strCODTO = "";

				if ((bool)UnsecuredDivideEqually.IsChecked) strCODTO = CODTermsOptions.DivideEqually.ToString();
				else if ((bool)UnsecuredTotalValueOnLastBox.IsChecked) strCODTO = CODTermsOptions.TotalValueOnLastBox.ToString();
				else if ((bool)UnsecuredOperatorAssignValue.IsChecked) strCODTO = CODTermsOptions.OperatorAssignsValue.ToString();

				Config.Carrier.UPS.SpecialService.CODTerms.UnsecuredStandardVal = strCODTO;
				Config.Carrier.UPS.SpecialService.CODTerms.IsUnsecuredStandardAddShippingCharges = (bool)chkUnsecuredShippingCharges.IsChecked;
				Config.Carrier.UPS.SpecialService.CODTerms.CODAmount = cbxCODAmount.GetValueFromSelectedHierarchy();
			}
			Config.Carrier.UPS.SpecialService.CODTerms.SecuredCashierCheck = cbxSecuredCashierCheck.GetValueFromSelectedHierarchy();
			if (cbxSecuredCashierCheck.GetValueFromSelectedHierarchy().Trim() != string.Empty)
			{
				string strCODTO = "";

				if ((bool)SecuredDivideEqually.IsChecked) strCODTO = CODTermsOptions.DivideEqually.ToString();
				else if ((bool)SecuredTotalValueOnLastBox.IsChecked) strCODTO = CODTermsOptions.TotalValueOnLastBox.ToString();
				else if ((bool)SecuredOperatorAssignValue.IsChecked) strCODTO = CODTermsOptions.OperatorAssignsValue.ToString();

				Config.Carrier.UPS.SpecialService.CODTerms.SecuredCashierCheckVal = strCODTO;
				Config.Carrier.UPS.SpecialService.CODTerms.IsSecuredStandardAddShippingCharges = (bool)chkSecuredShippingCharges.IsChecked;
				Config.Carrier.UPS.SpecialService.CODTerms.CODAmount = cbxCODAmount.GetValueFromSelectedHierarchy();
			}
			Config.Carrier.UPS.SpecialService.DeclaredValue.InsureShipmentIf = cbxInsureShipment.GetValueFromSelectedHierarchy();
			Config.Carrier.UPS.SpecialService.DeclaredValue.BillShipperAccountIf = cbxBillShipperAccount.GetValueFromSelectedHierarchy();
			Config.Carrier.UPS.SpecialService.DeclaredValue.InsuranceAmount = cbxInsuranceAmount.GetValueFromSelectedHierarchy();
			Config.Carrier.UPS.SpecialService.DeclaredValue.UseAlternateInsurerIf = cbxAlternateInsurer.GetValueFromSelectedHierarchy();
			if (cbxAlternateInsurer.GetValueFromSelectedHierarchy().Trim() != string.Empty)
			{
				Config.Carrier.UPS.SpecialService.DeclaredValue.AlternateInsuranceFee = Utils.FormatDecimal(txtAlternateInsuranceFee.Text);
			}
			else
			{
				Config.Carrier.UPS.SpecialService.DeclaredValue.AlternateInsuranceFee = "";
			}

			Config.Carrier.UPS.SpecialService.General.ResidentialDeliveryIf = cbxResidentialDelivery.GetValueFromSelectedHierarchy();
			Config.Carrier.UPS.SpecialService.General.ShipperReleaseIf = cbxShipperReleaseIf.GetValueFromSelectedHierarchy();

			EvlaViaMessageBox.Show("Special Services has been successfully saved.");
		}

		bool IsValidate()
		{
			if (cbxCODAmount.IsEnabled && cbxCODAmount.GetValueFromSelectedHierarchy().Trim() == string.Empty)
			{
				EvlaViaMessageBox.Show("Please select COD Amount", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}

			return true;
		}

		private void LoadSettings()
		{
			DataObject.AddPastingHandler(txtAlternateInsuranceFee, OnPaste);

			cbxBillRecipient.IsDisplayFormulaOnly = cbxBill3rdParty.IsDisplayFormulaOnly = cbxBillConsignee.IsDisplayFormulaOnly = cbxSecuredCashierCheck.IsDisplayFormulaOnly = cbxUnSecuredStandard.IsDisplayFormulaOnly = cbxInsureShipment.IsDisplayFormulaOnly = cbxBillShipperAccount.IsDisplayFormulaOnly
				= cbxAlternateInsurer.IsDisplayFormulaOnly = cbxResidentialDelivery.IsDisplayFormulaOnly = cbxShipperReleaseIf.IsDisplayFormulaOnly = true;
			cbxBillRecipient.FormulaReturnType = cbxBill3rdParty.FormulaReturnType = cbxBillConsignee.FormulaReturnType = cbxSecuredCashierCheck.FormulaReturnType = cbxUnSecuredStandard.FormulaReturnType
				= cbxInsureShipment.FormulaReturnType = cbxBillShipperAccount.FormulaReturnType
				= cbxAlternateInsurer.FormulaReturnType = cbxResidentialDelivery.FormulaReturnType
				= cbxShipperReleaseIf.FormulaReturnType = typeof(bool);
			cbxCODAmount.FormulaReturnType = cbxInsuranceAmount.FormulaReturnType = typeof(decimal);

			this.cbxBillRecipient.Bind();
			this.cbxBill3rdParty.Bind();
			this.cbxBillConsignee.Bind();
			this.cbxSecuredCashierCheck.Bind();
			this.cbxUnSecuredStandard.Bind();
			this.cbxCODAmount.Bind();
			this.cbxInsureShipment.Bind();
			this.cbxBillShipperAccount.Bind();
			this.cbxInsuranceAmount.Bind();
			this.cbxAlternateInsurer.Bind();
			this.cbxResidentialDelivery.Bind();
			this.cbxShipperReleaseIf.Bind();

			var insurerComboBox = cbxAlternateInsurer.FindName("comboBox") as ComboBoxTreeView;
			insurerComboBox.OnTreeViewClicked += AlternateInsurer_TreeviewClicked;

			this.cbxBillRecipient.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.FreightPaymentTerms.BillRecipientIf);
			this.cbxBill3rdParty.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.FreightPaymentTerms.Bill3rdPartyIf);
			this.cbxBillConsignee.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.FreightPaymentTerms.BillConsigneeIf);
			this.cbxBillingAccount.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.FreightPaymentTerms.BillingAccount);
			this.cbxUnSecuredStandard.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.CODTerms.UnsecuredStandard);

			if (Config.Carrier.UPS.SpecialService.CODTerms.UnsecuredStandardVal == CODTermsOptions.DivideEqually.ToString()) UnsecuredDivideEqually.IsChecked = true;
			else if (Config.Carrier.UPS.SpecialService.CODTerms.UnsecuredStandardVal == CODTermsOptions.TotalValueOnLastBox.ToString()) UnsecuredTotalValueOnLastBox.IsChecked = true;
			else if (Config.Carrier.UPS.SpecialService.CODTerms.UnsecuredStandardVal == CODTermsOptions.OperatorAssignsValue.ToString()) UnsecuredOperatorAssignValue.IsChecked = true;
			chkUnsecuredShippingCharges.IsChecked = Config.Carrier.UPS.SpecialService.CODTerms.IsUnsecuredStandardAddShippingCharges;
			this.cbxCODAmount.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.CODTerms.CODAmount);
			UnSecuredStandard_OnTreeViewClicked(cbxUnSecuredStandard.ComboBox, null);

			this.cbxSecuredCashierCheck.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.CODTerms.SecuredCashierCheck);

			if (Config.Carrier.UPS.SpecialService.CODTerms.SecuredCashierCheckVal == CODTermsOptions.DivideEqually.ToString()) SecuredDivideEqually.IsChecked = true;
			else if (Config.Carrier.UPS.SpecialService.CODTerms.SecuredCashierCheckVal == CODTermsOptions.TotalValueOnLastBox.ToString()) SecuredTotalValueOnLastBox.IsChecked = true;
			else if (Config.Carrier.UPS.SpecialService.CODTerms.SecuredCashierCheckVal == CODTermsOptions.OperatorAssignsValue.ToString()) SecuredOperatorAssignValue.IsChecked = true;
			chkSecuredShippingCharges.IsChecked = Config.Carrier.UPS.SpecialService.CODTerms.IsSecuredStandardAddShippingCharges;
			this.cbxCODAmount.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.CODTerms.CODAmount);
			SecuredCashierCheck_OnTreeViewClicked(cbxSecuredCashierCheck.ComboBox, null);

			this.cbxInsureShipment.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.DeclaredValue.InsureShipmentIf);
			this.cbxBillShipperAccount.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.DeclaredValue.BillShipperAccountIf);

			this.cbxInsuranceAmount.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.DeclaredValue.InsuranceAmount);
			this.cbxAlternateInsurer.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.DeclaredValue.UseAlternateInsurerIf);

			if (!string.IsNullOrWhiteSpace(Config.Carrier.UPS.SpecialService.DeclaredValue.UseAlternateInsurerIf))
			{
				gridAlternateInsurance.Visibility = Visibility.Visible;
			}

			txtAlternateInsuranceFee.Text = Config.Carrier.UPS.SpecialService.DeclaredValue.AlternateInsuranceFee;

			this.cbxResidentialDelivery.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.General.ResidentialDeliveryIf);
			this.cbxShipperReleaseIf.SetSelectedItemFromValue(Config.Carrier.UPS.SpecialService.General.ShipperReleaseIf);

			FromAddress fromAddrObj = new FromAddressRepository().GetPrimaryAddress();
			if (fromAddrObj != null)
			{
				shipFromCountry = fromAddrObj.CountryName;
				if (shipFromCountry == "Canada")
				{
					chkSecuredShippingCharges.IsChecked = chkUnsecuredShippingCharges.IsChecked = false;
					chkSecuredShippingCharges.IsEnabled = chkUnsecuredShippingCharges.IsEnabled = false;
				}
			}
		}

		private void AlternateInsurer_TreeviewClicked(object sender, RoutedEventArgs e)
		{
			var treeView = sender as ComboBoxTreeView;

			// Hide Grid
			gridAlternateInsurance.Visibility = Visibility.Collapsed;

			// Show Grid
			if (treeView.SelectedItem != null && ((SomeHierarchyViewModel)treeView.SelectedItem).DisplayValuePath.Trim() != string.Empty)
			{
				gridAlternateInsurance.Visibility = Visibility.Visible;
			}
		}

      private void UserControl_Unloaded(object sender, RoutedEventArgs e)
      {
         img.MouseDown -= SpecialServices_SaveClick;
      }

      private void OnPaste(object sender, DataObjectPastingEventArgs e)
      {
         if (e.DataObject.GetDataPresent(typeof(string)))
         {
            string text = (string)e.DataObject.GetData(typeof(string));
            if (Utils.IsValidInput(GetText(sender, text)) == false)
            {
               System.Media.SystemSounds.Beep.Play();
               e.CancelCommand();
            }
         }
         else
         {
            System.Media.SystemSounds.Beep.Play();
            e.CancelCommand();
         }
      }

      private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
      {
         e.Handled = !Utils.IsTextAllowed(e.Text);
         if (e.Handled == false)
         {
            if (Utils.IsValidInput(GetText(sender, e.Text)) == false)
            {
               System.Media.SystemSounds.Beep.Play();
               e.Handled = true;
            }
         }

      }

      public string GetText(object sender, string input)
      {
         TextBox ctrl = sender as TextBox;
         return ctrl.Text.Remove(ctrl.SelectionStart, ctrl.SelectionLength).Insert(ctrl.CaretIndex, input);
      }

      private void txtAlternateInsuranceFee_PreviewKeyDown(object sender, KeyEventArgs e)
      {
         // Restrict Space Key
         if (e.Key == Key.Space)
         {
            System.Media.SystemSounds.Beep.Play();
            e.Handled = true;
         }
      }

      private void imgSignatureOptions_MouseUp(object sender, MouseButtonEventArgs e)
      {
         Window owner = Window.GetWindow(this);
         SignatureOptionsWindow window = new SignatureOptionsWindow();
         window.Owner = owner;
         window.ShowDialog();
      }

      private void imgReturnOptions_MouseUp(object sender, MouseButtonEventArgs e)
      {
         Window owner = Window.GetWindow(this);
         ReturnOptionsWindow window = new ReturnOptionsWindow();
         window.Owner = owner;
         window.ShowDialog();
      }
   }
}
