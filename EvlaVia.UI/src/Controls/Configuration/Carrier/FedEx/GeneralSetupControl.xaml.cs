using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Windows;

namespace EvlaVia.UI.Controls.Configuration.Carrier.FedEx
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        List<Account> lstAccounts = new List<Account>();
        List<Profile> lstProfiles = new List<Profile>();
        int currentIndexAccount;
        int currentIndexProfile;
        Image img = new Image();
        Image btn = new Image();
        public GeneralSetupControl()
        {
            InitializeComponent();
            this.LoadSettings();
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window ownWindow = Window.GetWindow(this);
            Label lblPageTitle = ownWindow.FindName("lblPageTitle") as Label;
            img = ownWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblPageTitle.Content = "General Setup";

            btn = ownWindow.FindName("btn") as Image;
            btn.MouseDown += Btn_MouseDown;
            EvlaVia.Configuration.Repository.CountryCodeRepository cCR = new EvlaVia.Configuration.Repository.CountryCodeRepository();
            CustomerSite customerSite = EvlaVia.Configuration.Config.License.CustomerSites.FirstOrDefault(p => p.CustomerSiteId == EvlaVia.Configuration.Config.License.CustomerPC.CustomerSiteId);
            if (customerSite != null)
            {
                var code = customerSite.CountryCode;
                var customerCode = cCR.GetCountryCode(code);
                if (customerCode != null && customerCode.IsFedExAlt == true)
                {
                    btn.Visibility = Visibility.Visible;
                }
            }
        }

        private void Btn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AltConfigWindow window = new AltConfigWindow();
            window.ShowDialog();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
            btn.Visibility = Visibility.Hidden;
            btn.MouseDown -= Btn_MouseDown;
        }
        private void LoadSettings()
        {
            this.cmbAccountVariable.FormulaReturnType = this.cmbProfileVariable.FormulaReturnType = typeof(decimal);
            this.cmbAccountVariable.Bind();
            this.cmbProfileVariable.Bind();

            // Account section
            AccountRepository accountRepository = new AccountRepository();
            lstAccounts = accountRepository.GetAll(Carriers.FedEx.ToString());
            // Profile section
            ProfileRepository profileRepository = new ProfileRepository();
            lstProfiles = profileRepository.GetAll(Carriers.FedEx.ToString());

            if (lstAccounts.Count == 0)
                AddNewAccount();
            LoadAccountFromList();

            if (lstProfiles.Count == 0)
                AddNewProfile();
            LoadProfileFromList();

            // Fixed/Variable data for Accounts and Profiles
            if (Config.Carrier.FedEx.GeneralSetup.Accounts.IsFixedAlternateAccount)
            {
                this.rdbtnAccountFixed.IsChecked = true;
                this.txtAccountFixed.Text = Config.Carrier.FedEx.GeneralSetup.Accounts.AlternateAccount;
            }
            else
            {
                this.rdbtnAccountVariable.IsChecked = true;
                this.cmbAccountVariable.SetSelectedItemFromValue(Config.Carrier.FedEx.GeneralSetup.Accounts.AlternateAccount);
            }

            if (Config.Carrier.FedEx.GeneralSetup.SenderProfiles.IsFixedAlternateProfile)
            {
                this.rdbtnProfileFixed.IsChecked = true;
                this.txtProfileFixed.Text = Config.Carrier.FedEx.GeneralSetup.SenderProfiles.AlternateProfile;
            }
            else
            {
                this.rdbtnProfileVariable.IsChecked = true;
                this.cmbProfileVariable.SetSelectedItemFromValue(Config.Carrier.FedEx.GeneralSetup.SenderProfiles.AlternateProfile);
            }
            // Additional Reference section
            if (Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.IsFixedInvoiceNumber)
            {
                ctrlInvoiceNumber.rdbtnFixed.IsChecked = true;
                ctrlInvoiceNumber.txtFixed.Text = Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.InvoiceNumber;
            }
            else
            {
                ctrlInvoiceNumber.rdbtnVariable.IsChecked = true;
                ctrlInvoiceNumber.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.InvoiceNumber);
            }
            if (Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.IsFixedShipmentID)
            {
                ctrlShipmentID.txtFixed.Text = Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.ShipmentID;
                ctrlShipmentID.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlShipmentID.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.ShipmentID);
                ctrlShipmentID.rdbtnVariable.IsChecked = true;
            }
            if (Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.IsFixedDeliveryInstrs)
            {
                ctrlDeliveryInstrs.rdbtnFixed.IsChecked = true;
                ctrlDeliveryInstrs.txtFixed.Text = Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.DeliveryInstrs;
            }
            else
            {
                ctrlDeliveryInstrs.rdbtnVariable.IsChecked = true;
                ctrlDeliveryInstrs.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.DeliveryInstrs);
            }
            // Billing Detail section
            if (Config.Carrier.FedEx.GeneralSetup.BillingDetails.IsFixedDepartmentNotes)
            {
                ctrlDepartmentNotes.rdbtnFixed.IsChecked = true;
                ctrlDepartmentNotes.txtFixed.Text = Config.Carrier.FedEx.GeneralSetup.BillingDetails.DepartmentNotes;
            }
            else
            {
                ctrlDepartmentNotes.rdbtnVariable.IsChecked = true;
                ctrlDepartmentNotes.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FedEx.GeneralSetup.BillingDetails.DepartmentNotes);
            }
            if (Config.Carrier.FedEx.GeneralSetup.BillingDetails.IsFixedCustomerReferences)
            {
                ctrlCustomerReference.txtFixed.Text = Config.Carrier.FedEx.GeneralSetup.BillingDetails.CustomerReferences;
                ctrlCustomerReference.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlCustomerReference.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FedEx.GeneralSetup.BillingDetails.CustomerReferences);
                ctrlCustomerReference.rdbtnVariable.IsChecked = true;
            }
            if (Config.Carrier.FedEx.GeneralSetup.BillingDetails.IsFixedPONumber)
            {
                ctrlPONumber.rdbtnFixed.IsChecked = true;
                ctrlPONumber.txtFixed.Text = Config.Carrier.FedEx.GeneralSetup.BillingDetails.PONumber;
            }
            else
            {
                ctrlPONumber.rdbtnVariable.IsChecked = true;
                ctrlPONumber.cmbVariable.SetSelectedItemFromValue(Config.Carrier.FedEx.GeneralSetup.BillingDetails.PONumber);
            }
        }
        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode +
                                  " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?",
                                  "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig"); 
                if (!passwordProtectionWindow.ShowDialog().Value)
                    return;
            }

            this.SaveSettings();
        }
        private void SaveSettings()
        {
            // Save Account setttings
            this.UpdateAccountsList();
            if (!IsValidateAccount())
                return;

            AccountRepository accountRepository = new AccountRepository();
            ProfileRepository profileRepository = new ProfileRepository();
            accountRepository.UpdateAll(this.lstAccounts);

            // Save Profile setttings
            this.UpdateProfileList();
            profileRepository.UpdateAll(this.lstProfiles);

            // Fixed/Variable data for Accounts and Profiles
            Config.Carrier.FedEx.GeneralSetup.Accounts.IsFixedAlternateAccount = this.rdbtnAccountFixed.IsChecked.Value;
            if (this.rdbtnAccountFixed.IsChecked.Value)
                Config.Carrier.FedEx.GeneralSetup.Accounts.AlternateAccount = this.txtAccountFixed.Text;
            else
                Config.Carrier.FedEx.GeneralSetup.Accounts.AlternateAccount = this.cmbAccountVariable.GetValueFromSelectedHierarchy();

            Config.Carrier.FedEx.GeneralSetup.SenderProfiles.IsFixedAlternateProfile = this.rdbtnProfileFixed.IsChecked.Value;
            if (this.rdbtnProfileFixed.IsChecked.Value)
                Config.Carrier.FedEx.GeneralSetup.SenderProfiles.AlternateProfile = this.txtProfileFixed.Text;
            else
                Config.Carrier.FedEx.GeneralSetup.SenderProfiles.AlternateProfile = this.cmbProfileVariable.GetValueFromSelectedHierarchy();

            // Additional Reference section
            Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.IsFixedInvoiceNumber = ctrlInvoiceNumber.rdbtnFixed.IsChecked.Value;
            if (ctrlInvoiceNumber.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.InvoiceNumber = ctrlInvoiceNumber.txtFixed.Text;
            else
                Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.InvoiceNumber = ctrlInvoiceNumber.cmbVariable.GetValueFromSelectedHierarchy();

            Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.IsFixedShipmentID = ctrlShipmentID.rdbtnFixed.IsChecked.Value;
            if (ctrlShipmentID.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.ShipmentID = ctrlShipmentID.txtFixed.Text;
            else
                Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.ShipmentID = ctrlShipmentID.cmbVariable.GetValueFromSelectedHierarchy();

            Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.IsFixedDeliveryInstrs = ctrlDeliveryInstrs.rdbtnFixed.IsChecked.Value;
            if (ctrlDeliveryInstrs.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.DeliveryInstrs = ctrlDeliveryInstrs.txtFixed.Text;
            else
                Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.DeliveryInstrs = ctrlDeliveryInstrs.cmbVariable.GetValueFromSelectedHierarchy();

            // Billing Detail section
            Config.Carrier.FedEx.GeneralSetup.BillingDetails.IsFixedDepartmentNotes = ctrlDepartmentNotes.rdbtnFixed.IsChecked.Value;
            if (ctrlDepartmentNotes.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FedEx.GeneralSetup.BillingDetails.DepartmentNotes = ctrlDepartmentNotes.txtFixed.Text;
            else
                Config.Carrier.FedEx.GeneralSetup.BillingDetails.DepartmentNotes = ctrlDepartmentNotes.cmbVariable.GetValueFromSelectedHierarchy();

            Config.Carrier.FedEx.GeneralSetup.BillingDetails.IsFixedCustomerReferences = ctrlCustomerReference.rdbtnFixed.IsChecked.Value;
            if (ctrlCustomerReference.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FedEx.GeneralSetup.BillingDetails.CustomerReferences = ctrlCustomerReference.txtFixed.Text;
            else
                Config.Carrier.FedEx.GeneralSetup.BillingDetails.CustomerReferences = ctrlCustomerReference.cmbVariable.GetValueFromSelectedHierarchy();

            Config.Carrier.FedEx.GeneralSetup.BillingDetails.IsFixedPONumber = ctrlPONumber.rdbtnFixed.IsChecked.Value;
            if (ctrlPONumber.rdbtnFixed.IsChecked.Value)
                Config.Carrier.FedEx.GeneralSetup.BillingDetails.PONumber = ctrlPONumber.txtFixed.Text;
            else
                Config.Carrier.FedEx.GeneralSetup.BillingDetails.PONumber = ctrlPONumber.cmbVariable.GetValueFromSelectedHierarchy();

            EvlaViaMessageBox.Show("General Setup has been successfully saved.");
        }

        /// <summary>
        /// This function will validate CrossBoarder accounts mapping on save trigerred on Accounts configurataion
        /// </summary>
        /// <returns></returns>
        private bool IsValidateAccount()
        {
            FromAddressRepository addressRepository = new FromAddressRepository();
            List<FromAddress> lstAdd = addressRepository.GetAllFromAddress();
            int i = 0;
            foreach (Account account in lstAccounts)
            {
                ++i;
                if (account.IsCrossBorder)
                {
                    if ((lstAdd.Count <= i - 2))
                    {
                        EvlaViaMessageBox.Show("Account " + i + " is not mapped with Alternate address " + (i - 1) + "", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    else if (lstAdd[i - 2] == null)
                    {
                        EvlaViaMessageBox.Show("Account " + i + " is not mapped with Alternate address " + (i - 1) + "", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                }
            }

            return true;
        }

        #region Accounts
        private void AddNewAccount()
        {
            Account account = new Account();
            account.Id = 0;
            account.AccountNumber = account.Description = account.CompanyName = "";
            account.Carrier = Carriers.FedEx.ToString();
            account.IsCrossBorder = account.IsEvlaViaConsolidation = false;
            this.lstAccounts.Add(account);
        }
        private void LoadAccountFromList()
        {
            if (currentIndexAccount >= this.lstAccounts.Count) return;
            Account account = this.lstAccounts[currentIndexAccount];
            this.lblAccountTitle.Content = "ACCOUNT " + (currentIndexAccount + 1) + " of " + lstAccounts.Count;
            this.txtAccount.Text = account.AccountNumber;
            this.txtDescription.Text = account.Description;
            this.chkCrossBorder.IsChecked = account.IsCrossBorder;
            this.chkEvlaViaConsolidation.IsChecked = account.IsEvlaViaConsolidation;
            chkCrossBorder.IsEnabled = false;
            if (currentIndexAccount > 0)
            {
                chkCrossBorder.IsEnabled = true;
            }

            this.EnabledDisabledAccountsPaging();
        }
        private void UpdateAccountsList()
        {
            if (currentIndexAccount >= this.lstAccounts.Count) return;
            Account account = this.lstAccounts[currentIndexAccount];
            account.AccountNumber = this.txtAccount.Text;
            account.Description = this.txtDescription.Text;
            account.Carrier = Carriers.FedEx.ToString();
            account.IsCrossBorder = this.chkCrossBorder.IsChecked.Value;
            account.IsEvlaViaConsolidation = this.chkEvlaViaConsolidation.IsChecked.Value;
        }
        private void EnabledDisabledAccountsPaging()
        {
            this.imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
            this.imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
            if (currentIndexAccount > 0)
            {
                this.imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
            }
            if (currentIndexAccount < lstAccounts.Count - 1)
            {
                this.imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
            }
        }
        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.UpdateAccountsList();
            this.AddNewAccount();
            currentIndexAccount = this.lstAccounts.Count - 1;
            this.LoadAccountFromList();
        }
        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AccountRepository accountRepository = new AccountRepository();
            accountRepository.Delete(this.lstAccounts[currentIndexAccount].Id);

            this.lstAccounts.RemoveAt(currentIndexAccount);
            if (this.lstAccounts.Count == 0)
                imgAdd_MouseDown(null, null);
            else if (currentIndexAccount == this.lstAccounts.Count)
                --currentIndexAccount;

            this.LoadAccountFromList();
        }
        private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexAccount == this.lstAccounts.Count - 1) return;
            this.UpdateAccountsList();
            ++this.currentIndexAccount;
            this.LoadAccountFromList();
        }
        private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexAccount <= 0) return;
            this.UpdateAccountsList();
            --currentIndexAccount;
            this.LoadAccountFromList();
        }
        #endregion
        #region Profiles
        private void AddNewProfile()
        {
            Profile profile = new Profile();
            profile.Id = 0;
            profile.ProfileName = profile.Description = "";
            profile.Carrier = Carriers.FedEx.ToString();
            this.lstProfiles.Add(profile);
        }
        private void LoadProfileFromList()
        {
            if (currentIndexProfile >= this.lstProfiles.Count) return;
            Profile profile = this.lstProfiles[currentIndexProfile];
            this.lblProfileTitle.Content = "PROFILE " + (currentIndexProfile + 1) + " of " + lstProfiles.Count;
            this.txtProfileName.Text = profile.ProfileName;
            this.txtProfileDescription.Text = profile.Description;
        }
        private void UpdateProfileList()
        {
            if (currentIndexProfile >= this.lstProfiles.Count) return;
            Profile profile = this.lstProfiles[currentIndexProfile];
            profile.ProfileName = this.txtProfileName.Text;
            profile.Description = this.txtProfileDescription.Text;
            profile.Carrier = Carriers.FedEx.ToString();
        }
        private void EnabledDisabledProfilePaging()
        {
            this.imgPreviousProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
            this.imgNextProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
            if (currentIndexProfile > 0)
            {
                this.imgPreviousProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
            }
            if (currentIndexProfile < lstProfiles.Count - 1)
            {
                this.imgNextProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
            }
        }
        private void imgAddProfile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.UpdateProfileList();
            this.AddNewProfile();
            currentIndexProfile = this.lstProfiles.Count - 1;
            this.LoadProfileFromList();
        }
        private void imgDeleteProfile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ProfileRepository profile = new ProfileRepository();
            profile.Delete(this.lstProfiles[currentIndexProfile].Id);

            this.lstProfiles.RemoveAt(currentIndexProfile);
            if (this.lstProfiles.Count == 0)
                imgAddProfile_MouseDown(null, null);
            else if (currentIndexProfile == this.lstProfiles.Count)
                --currentIndexProfile;

            this.LoadProfileFromList();
        }
        private void imgNextProfile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexProfile == this.lstProfiles.Count - 1) return;
            this.UpdateProfileList();
            ++this.currentIndexProfile;
            this.LoadProfileFromList();
        }
        private void imgPreviousProfile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexProfile <= 0) return;
            this.UpdateProfileList();
            --currentIndexProfile;
            this.LoadProfileFromList();
        }
        #endregion
        #region Control Events
        private void rdbtnFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (this.txtAccountFixed == null) return;
            if (this.rdbtnAccountFixed.IsChecked.Value)
            {
                this.txtAccountFixed.Visibility = Visibility.Visible;
                this.cmbAccountVariable.Visibility = Visibility.Hidden;
            }
            else
            {
                this.txtAccountFixed.Visibility = Visibility.Hidden;
                this.cmbAccountVariable.Visibility = Visibility.Visible;
            }
        }
        private void rdbtnProfileFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (this.txtProfileFixed == null) return;
            if (this.rdbtnProfileFixed.IsChecked.Value)
            {
                this.txtProfileFixed.Visibility = Visibility.Visible;
                this.cmbProfileVariable.Visibility = Visibility.Hidden;
            }
            else
            {
                this.txtProfileFixed.Visibility = Visibility.Hidden;
                this.cmbProfileVariable.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region Control Events
        private void chkCrossBorder_Checked(object sender, RoutedEventArgs e)
        {
            chkEvlaViaConsolidation.IsEnabled = false;
            if (currentIndexAccount <= 0)
                return;
            if (chkCrossBorder.IsChecked.Value)
            {
                chkEvlaViaConsolidation.IsEnabled = true;
            }
            else
            {
                chkEvlaViaConsolidation.IsChecked = false;
            }
        }
        #endregion
    }
}
