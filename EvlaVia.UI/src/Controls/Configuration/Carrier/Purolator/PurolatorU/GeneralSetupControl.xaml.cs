#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Shippers.Purolator;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Windows;

#endregion

namespace EvlaVia.UI.Controls.Configuration.Carrier.Purolator.PurolatorU
{
	/// <summary>
	/// Interaction logic for GeneralSetupControl.xaml
	/// </summary>
	public partial class GeneralSetupControl : UserControl
	{
		private AdornedControl loadingControl = new AdornedControl();
		private Image img = new Image();
		private int currentIndexAccount;
		List<ApiAccount> lstAccounts = new List<ApiAccount>();

		public GeneralSetupControl()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			var win = Window.GetWindow(this);
			var lbl = win.FindName("lblPageTitle") as Label;

			loadingControl = win.FindName("loadingControl") as AdornedControl;
			img = win.FindName("btnSave") as Image;
			img.Visibility = Visibility.Visible;

			img.MouseDown += GeneralSetupControl_MouseDown;

			lbl.Content = "General Setup";

			LoadSettings();
		}

		private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
			{
				if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
				{
					return;
				}
			}
			if (!Config.IsConfigurationAccess)
			{
				var win2 = new PasswordProtectionWindow("CustomerCofig");
				if (!win2.ShowDialog().Value)
				{
					return;
				}
			}
			SaveSettings();
		}

		private void LoadSettings()
		{
			cbxPartNumber.DetailObjectType = cbxPartsDescription.DetailObjectType = cbxPartUnitPrice.DetailObjectType = "OrderDetail";
			cbxPartNumber.FormulaCategoryType = cbxPartsDescription.FormulaCategoryType = cbxPartUnitPrice.FormulaCategoryType = ConsolidationFormulaType.ShipPackage.ToString();
			cbsInsureShipmentIf.IsDisplayFormulaOnly = cbxSignatureRequiredIf.IsDisplayFormulaOnly = cbxBillCollectIf.IsDisplayFormulaOnly = cbxBillThirdPartyIf.IsDisplayFormulaOnly = true;

			cbsInsureShipmentIf.FormulaReturnType = cbxSignatureRequiredIf.FormulaReturnType = cbxBillCollectIf.FormulaReturnType = cbxBillThirdPartyIf.FormulaReturnType = typeof(bool);
			cbxPartUnitPrice.FormulaReturnType = cmbAccountVariable.FormulaReturnType = typeof(decimal);

			cbsInsureShipmentIf.Bind();
			cbxSignatureRequiredIf.Bind();
			cbxBillCollectIf.Bind();
			cbxBillThirdPartyIf.Bind();
			cbxPartUnitPrice.Bind();
			cbxPartUnitPrice.Bind();
			cbxPartNumber.Bind();
			cbxPartsDescription.Bind();
			cmbAccountVariable.Bind();

			cbxPartNumber.SetSelectedItemFromValue(Config.ERP.International.GoodsDetail.PartNumber);
			cbxPartsDescription.SetSelectedItemFromValue(Config.ERP.International.GoodsDetail.PartsDescription);
			cbxPartUnitPrice.SetSelectedItemFromValue(Config.ERP.International.GoodsDetail.PartUnitPrice);
			txtDefaultTariffCode.Text = Config.ERP.International.GoodsDetail.DefaultTariffCode;
			txtCOO.Text = Config.ERP.International.GoodsDetail.COO;
			cbsInsureShipmentIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.InsureShipmentIf);
			cbxSignatureRequiredIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.SignatureRequiredIf);
			cbxBillCollectIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillCollectIf);
			cbxBillThirdPartyIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillThirdPartyIf);
			cbxBillingAccount.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillingAccount);
			txtWindowTitle.Text = Config.Carrier.Purolator.PurolatorU.SpecialServices.General.PurolatorWindowTitle;

			var accountRepository = new ApiAccountRepository();
			lstAccounts = accountRepository.GetAll(Carriers.Purolator_C.ToString());
			cmbAccountVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.GeneralSetup.APIOptions.AccountIndex);
			if (lstAccounts.Count == 0)
			{
				AddNewAccount();
			}
			else
			{
				LoadAccountFromList();
			}

			if (Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedReference1)
			{
				ctrlReference1.rdbtnFixed.IsChecked = true;
				ctrlReference1.txtFixed.Text = Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference1;

			}
			else
			{
				ctrlReference1.rdbtnVariable.IsChecked = true;
				ctrlReference1.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference1);
			}

			if (Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedReference2)
			{
				ctrlReference2.txtFixed.Text = Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference2;
				ctrlReference2.rdbtnFixed.IsChecked = true;
			}
			else
			{
				ctrlReference2.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference2);
				ctrlReference2.rdbtnVariable.IsChecked = true;
			}

			if (Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedPurchaseOrder)
			{
				ctrlPurchaseOrder.rdbtnFixed.IsChecked = true;
				ctrlPurchaseOrder.txtFixed.Text = Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.PurchaseOrder;
			}
			else
			{
				ctrlPurchaseOrder.rdbtnVariable.IsChecked = true;
				ctrlPurchaseOrder.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.PurchaseOrder);
			}

			if (Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedNotes)
			{
				ctrlNotes.rdbtnFixed.IsChecked = true;
				ctrlNotes.txtFixed.Text = Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Notes;
			}
			else
			{
				ctrlNotes.rdbtnVariable.IsChecked = true;
				ctrlNotes.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Notes);
			}
		}

		private void SaveSettings()
		{
			Config.ERP.International.GoodsDetail.PartNumber = cbxPartNumber.GetValueFromSelectedHierarchy();
			Config.ERP.International.GoodsDetail.PartsDescription = cbxPartsDescription.GetValueFromSelectedHierarchy();
			Config.ERP.International.GoodsDetail.PartUnitPrice = cbxPartUnitPrice.GetValueFromSelectedHierarchy();
			Config.ERP.International.GoodsDetail.DefaultTariffCode = txtDefaultTariffCode.Text;
			Config.ERP.International.GoodsDetail.COO = txtCOO.Text;
			Config.Carrier.Purolator.PurolatorU.SpecialServices.General.InsureShipmentIf = cbsInsureShipmentIf.GetValueFromSelectedHierarchy();
			Config.Carrier.Purolator.PurolatorU.SpecialServices.General.SignatureRequiredIf = cbxSignatureRequiredIf.GetValueFromSelectedHierarchy();
			Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillCollectIf = cbxBillCollectIf.GetValueFromSelectedHierarchy();
			Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillThirdPartyIf = cbxBillThirdPartyIf.GetValueFromSelectedHierarchy();
			Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillingAccount = cbxBillingAccount.GetValueFromSelectedHierarchy();
			Config.Carrier.Purolator.PurolatorU.SpecialServices.General.PurolatorWindowTitle = txtWindowTitle.Text;
			UpdateAccountsList();
			var accountRepository = new ApiAccountRepository();
			accountRepository.UpdateAll(lstAccounts);
			if (cmbAccountVariable.IsEnabled)
			{
				Config.Carrier.Purolator.PurolatorU.GeneralSetup.APIOptions.AccountIndex = cmbAccountVariable.GetValueFromSelectedHierarchy();
			}

			Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedReference1 = ctrlReference1.rdbtnFixed.IsChecked.Value;
			if (ctrlReference1.rdbtnFixed.IsChecked.Value)
			{
				Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference1 = ctrlReference1.txtFixed.Text;
			}
			else
			{

				Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference1 = ctrlReference1.cmbVariable.GetValueFromSelectedHierarchy();
			}

			Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedReference2 = ctrlReference2.rdbtnFixed.IsChecked.Value;
			if (ctrlReference2.rdbtnFixed.IsChecked.Value)
			{
				Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference2 = ctrlReference2.txtFixed.Text;
			}
			else
			{

				Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference2 = ctrlReference2.cmbVariable.GetValueFromSelectedHierarchy();
			}

			Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedPurchaseOrder = ctrlPurchaseOrder.rdbtnFixed.IsChecked.Value;
			if (ctrlPurchaseOrder.rdbtnFixed.IsChecked.Value)
			{
				Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.PurchaseOrder = ctrlPurchaseOrder.txtFixed.Text;
			}
			else
			{

				Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.PurchaseOrder = ctrlPurchaseOrder.cmbVariable.GetValueFromSelectedHierarchy();
			}

			Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedNotes = ctrlNotes.rdbtnFixed.IsChecked.Value;
			if (ctrlNotes.rdbtnFixed.IsChecked.Value)
			{
				Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Notes = ctrlNotes.txtFixed.Text;
			}
			else
			{

				Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Notes = ctrlNotes.cmbVariable.GetValueFromSelectedHierarchy();
			}
			EvlaViaMessageBox.Show("General Setup has been successfully saved.");
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			img.MouseDown -= GeneralSetupControl_MouseDown;
		}

		private void imgTest_MouseDown(object sender, MouseButtonEventArgs e)
		{
			var worker = new BackgroundWorker();
			worker.DoWork += Test_DoWork;
			worker.RunWorkerCompleted += (o, ea) =>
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
			string message = "";
			var reader = new PurolatorUReader();
			var mode = PurolatorMode.Sandbox;
			var userID = "";
			var password = "";
			var clientID = "";
			var ltlClientID = "";
			Dispatcher.Invoke(() =>
			{
				if (rdbtnLive.IsChecked.Value) mode = PurolatorMode.Live;
				userID = txtUserID.Text;
				password = txtPassword.Password;
				clientID = txtClientID.Text;
				ltlClientID = txtLtlClientID.Text;
			});
			var res = reader.IsConnect(userID, password, clientID, mode);
			var resLtl = reader.IsConnect(userID, password, ltlClientID, mode);
			if (!res)
			{
				message += "Invalid login credentials for Parcel client.\n";
			}
			else
			{
				message += "Connection OK for Parcel client.\n";
			}
			if (!resLtl)
			{
				message += "Invalid login credentials for LTL client.\n";
			}
			else
			{
				message += "Connection OK for LTL client.\n";
			}

			Dispatcher.Invoke(() =>
			{
				if (!res || !resLtl)
				{
					EvlaViaMessageBox.Show(message, "", MessageBoxButton.OK, MessageBoxImage.Error);
				}
				else
				{
					EvlaViaMessageBox.Show(message);
				}
			});
		}

		private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (currentIndexAccount <= 0)
			{
				return;
			}
			UpdateAccountsList();
			currentIndexAccount--;
			LoadAccountFromList();
		}

		private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (currentIndexAccount == lstAccounts.Count - 1)
			{
				return;
			}
			UpdateAccountsList();
			currentIndexAccount++;
			LoadAccountFromList();
		}

		private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
		{
			UpdateAccountsList();
			AddNewAccount();
			currentIndexAccount = lstAccounts.Count - 1;
			LoadAccountFromList();
		}

		private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
		{
			var accountRepository = new ApiAccountRepository();
			accountRepository.Delete(lstAccounts[currentIndexAccount].Id);
			lstAccounts.RemoveAt(currentIndexAccount);
			if (lstAccounts.Count == 0)
			{
				imgAdd_MouseDown(null, null);
			}
			else if (currentIndexAccount == lstAccounts.Count)
			{
				currentIndexAccount--;
			}
			LoadAccountFromList();
		}

		private void UpdateAccountsList()
		{
			if (currentIndexAccount >= lstAccounts.Count)
			{
				return;
			}
			ApiAccount singleObj = lstAccounts[currentIndexAccount];
			singleObj.UserId = txtUserID.Text;
			singleObj.Password = txtPassword.Password;
			singleObj.Custom1 = txtClientID.Text;
			singleObj.Custom2 = txtLtlClientID.Text;
			if (rdbtnLive.IsChecked.Value)
			{
				singleObj.Mode = PurolatorMode.Live.ToString();
			}
			else
			{
				if (rdbtnSandbox.IsChecked.Value)
				{
					singleObj.Mode = PurolatorMode.Sandbox.ToString();
				}
			}
		}

		private void AddNewAccount()
		{
			var account = new ApiAccount();
			account.UserId = account.Password = account.Custom1 = account.Custom2 = "";
			account.Id = 0;
			account.Carrier = Carriers.Purolator_C.ToString();
			account.Mode = "Sandbox";
			lstAccounts.Add(account);
		}

		private void LoadAccountFromList()
		{
			if (currentIndexAccount >= lstAccounts.Count)
			{
				return;
			}
			ApiAccount singleObj = lstAccounts[currentIndexAccount];
			lblAccountTitle.Content = "ACCOUNT " + (currentIndexAccount + 1) + " of " + lstAccounts.Count;
			txtUserID.Text = singleObj.UserId;
			txtPassword.Password = singleObj.Password;
			txtClientID.Text = singleObj.Custom1;
			txtLtlClientID.Text = singleObj.Custom2;
			if (singleObj.Mode == PurolatorMode.Live.ToString())
			{
				rdbtnLive.IsChecked = true;
			}
			else if (singleObj.Mode == PurolatorMode.Sandbox.ToString())
			{
				rdbtnSandbox.IsChecked = true;
			}
			EnabledDisabledAccountsPaging();
		}

		private void EnabledDisabledAccountsPaging()
		{
			imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
			imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
			if (currentIndexAccount > 0)
			{
				imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
			}
			if (currentIndexAccount < lstAccounts.Count - 1)
			{
				imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
			}

			cmbAccountVariable.IsEnabled = false;
			if (lstAccounts.Count > 1)
			{
				cmbAccountVariable.IsEnabled = true;
			}
		}
	}
}
