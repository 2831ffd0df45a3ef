using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Windows;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace EvlaVia.UI.Controls.Configuration.Carrier.DHL
{
    /// <summary> 
    /// Interaction logic for GeneralSetupControl.xaml 
    /// </summary> 
    public partial class GeneralSetupControl : UserControl
    {
        int currentIndexAccount = 0, currentIndexProfile = 0;

        Image img = new Image();
        List<Account> lstAccounts = new List<Account>();
        List<Profile> lstProfiles = new List<Profile>();

        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        #region Event Handlers
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window myWindow = Window.GetWindow(this);
            Label lblPageTitle = myWindow.FindName("lblPageTitle") as Label;

            img = myWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;

            lblPageTitle.Content = "General Setup";


            LoadSettings();
        }

        void LoadSettings()
        {
            AccountRepository accountRepository = new AccountRepository();
            lstAccounts = accountRepository.GetAll(Carriers.DHL.ToString());

            ProfileRepository profileRepository = new ProfileRepository();
            lstProfiles = profileRepository.GetAll(Carriers.DHL.ToString());

            if (lstAccounts.Count == 0)
                AddNewAccount();
            LoadAccountFromList();

            if (lstProfiles.Count == 0)
                AddNewProfile();
            LoadProfileFromList();
            if (Config.Carrier.DHL.GeneralSetup.Accounts.IsFixedAlternateAccount)
            {
                    ctrlAlternateAccount.rdbtnFixed.IsChecked = true;
                    ctrlAlternateAccount.txtFixed.Text = Config.Carrier.DHL.GeneralSetup.Accounts.AlternateAccount;
            }
            else
            {
                ctrlAlternateAccount.rdbtnVariable.IsChecked = true;
                ctrlAlternateAccount.cmbVariable.SetSelectedItemFromValue(Config.Carrier.DHL.GeneralSetup.Accounts.AlternateAccount);
            }

            if (Config.Carrier.DHL.GeneralSetup.Profiles.IsFixedAlternateProfile)
            {
                ctrlAlternateProfile.rdbtnFixed.IsChecked = true;
                ctrlAlternateProfile.txtFixed.Text = Config.Carrier.DHL.GeneralSetup.Profiles.AlternateProfile;
            }
            else
            {
                ctrlAlternateProfile.rdbtnVariable.IsChecked = true;
                ctrlAlternateProfile.cmbVariable.SetSelectedItemFromValue(Config.Carrier.DHL.GeneralSetup.Profiles.AlternateProfile);
            }
            if (Config.Carrier.DHL.GeneralSetup.AdditionalFields.IsFixedReference1)
            {
                ctrlReference1.rdbtnFixed.IsChecked = true;
                ctrlReference1.txtFixed.Text =EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference1;
            }
            else
            {
                ctrlReference1.rdbtnVariable.IsChecked = true;
                ctrlReference1.cmbVariable.SetSelectedItemFromValue(Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference1);
            }

            if (Config.Carrier.DHL.GeneralSetup.AdditionalFields.IsFixedReference2)
            {
                ctrlReference2.txtFixed.Text =Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference2;
                ctrlReference2.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlReference2.cmbVariable.SetSelectedItemFromValue(Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference2);
                ctrlReference2.rdbtnVariable.IsChecked = true;
            }     
            txtDhlDirPath.Text = EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.ApplicationSettings.DhlPath;
        }

        void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != Common.Enums.ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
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
            SaveSettings();
        }

        void SaveSettings()
        {
            AccountRepository repository = new AccountRepository();
            ProfileRepository profileRepository = new ProfileRepository();

            UpdateAccountsList();
            repository.UpdateAll(lstAccounts);

            UpdateProfileList();
            profileRepository.UpdateAll(lstProfiles);

            EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.Accounts.IsFixedAlternateAccount =

            ctrlAlternateAccount.rdbtnFixed.IsChecked.Value;

            if (ctrlAlternateAccount.rdbtnFixed.IsChecked.Value)
                EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.Accounts.AlternateAccount = ctrlAlternateAccount.txtFixed.Text;
            else
                EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.Accounts.AlternateAccount = ctrlAlternateAccount.cmbVariable.GetValueFromSelectedHierarchy();

            EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.Profiles.IsFixedAlternateProfile =

            ctrlAlternateProfile.rdbtnFixed.IsChecked.Value;

            if (ctrlAlternateProfile.rdbtnFixed.IsChecked.Value)
                EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.Profiles.AlternateProfile = ctrlAlternateProfile.txtFixed.Text;
            else
                EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.Profiles.AlternateProfile = ctrlAlternateProfile.cmbVariable.GetValueFromSelectedHierarchy();

            EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.AdditionalFields.IsFixedReference1 =

            ctrlReference1.rdbtnFixed.IsChecked.Value;

            if (ctrlReference1.rdbtnFixed.IsChecked.Value)
                EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference1 = ctrlReference1.txtFixed.Text;
            else
                EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference1 = ctrlReference1.cmbVariable.GetValueFromSelectedHierarchy();

            EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.AdditionalFields.IsFixedReference2 =

            ctrlReference2.rdbtnFixed.IsChecked.Value;

            if (ctrlReference2.rdbtnFixed.IsChecked.Value)
                EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference2 = ctrlReference2.txtFixed.Text;
            else
                EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference2 = ctrlReference2.cmbVariable.GetValueFromSelectedHierarchy();
            EvlaVia.Configuration.Config.Carrier.DHL.GeneralSetup.ApplicationSettings.DhlPath = txtDhlDirPath.Text;
            EvlaViaMessageBox.Show("General Setup has been successfully saved.");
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

        private void AddNewAccount()
        {
            Account account = new Account();
            account.CompanyName = account.AccountNumber = account.Description = "";
            account.Id = 0;
            account.Carrier = EvlaVia.Common.Enums.Carriers.DHL.ToString();

            lstAccounts.Add(account);
        }

        private void LoadAccountFromList()
        {
            if (currentIndexAccount >= lstAccounts.Count)
                return;

            Account account = lstAccounts[currentIndexAccount];

            //title 
            lblAccountTitle.Content = "ACCOUNT " + (currentIndexAccount + 1).ToString();
            txtAccount.Text = account.AccountNumber;
            txtDescription.Text = account.Description;

            EnabledDisabledAccountsPaging();
        }

        private void UpdateAccountsList()
        {
            if (currentIndexAccount >= lstAccounts.Count)
                return;

            Account account = lstAccounts[currentIndexAccount];

            account.AccountNumber = txtAccount.Text;
            account.Description = txtDescription.Text;
            account.Carrier = EvlaVia.Common.Enums.Carriers.DHL.ToString();
        }

        private void EnabledDisabledAccountsPaging()
        {
            imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
            imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));

            if (currentIndexAccount > 0)
                imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));

            if (currentIndexAccount < lstAccounts.Count - 1)
                imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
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
            lstAccounts.RemoveAt(currentIndexAccount);

            if (lstAccounts.Count == 0)
                imgAdd_MouseDown(null, null);
            else if (currentIndexAccount == lstAccounts.Count)
                currentIndexAccount--;


            LoadAccountFromList();
        }

        private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexAccount == lstAccounts.Count - 1)
                return;

            UpdateAccountsList();
            currentIndexAccount++;
            LoadAccountFromList();
        }

        private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexAccount <= 0)
                return;

            UpdateAccountsList();
            currentIndexAccount--;
            LoadAccountFromList();
        }
        //Profile
        private void AddNewProfile()
        {
            Profile profile = new Profile();
            profile.ProfileName = profile.Description = "";
            profile.Id = 0;
            profile.Carrier = EvlaVia.Common.Enums.Carriers.DHL.ToString();

            lstProfiles.Add(profile);
        }

        private void LoadProfileFromList()
        {
            if (currentIndexProfile >= lstProfiles.Count)
                return;

            Profile profile = lstProfiles[currentIndexProfile];

            //title 
            lblProfileTitle.Content = "PROFILE " + (currentIndexProfile + 1).ToString();
            txtProfileName.Text = profile.ProfileName;
            txtProfileDescription.Text = profile.Description;
        }

        private void UpdateProfileList()
        {
            if (currentIndexProfile >= lstProfiles.Count)
                return;

            Profile profile = lstProfiles[currentIndexProfile];

            profile.ProfileName = txtProfileName.Text;
            profile.Description = txtProfileDescription.Text;
            profile.Carrier = EvlaVia.Common.Enums.Carriers.DHL.ToString();
        }

        private void EnabledDisabledProfilePaging()
        {
            imgPreviousProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
            imgNextProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));

            if (currentIndexProfile > 0)
                imgPreviousProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));

            if (currentIndexProfile < lstProfiles.Count - 1)
                imgNextProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
        }
        private void imgAddProfile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            UpdateProfileList();
            AddNewProfile();
            currentIndexProfile = lstProfiles.Count - 1;
            LoadProfileFromList();
        }

        private void imgDeleteProfile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            lstProfiles.RemoveAt(currentIndexProfile);

            if (lstProfiles.Count == 0)
                imgAddProfile_MouseDown(null, null);
            else if (currentIndexProfile == lstProfiles.Count)
                currentIndexProfile--;


            LoadProfileFromList();
        }

        private void imgNextProfile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexProfile == lstProfiles.Count - 1)
                return;

            UpdateProfileList();
            currentIndexProfile++;
            LoadProfileFromList();
        }

        private void imgPreviousProfile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexProfile <= 0)
                return;

            UpdateProfileList();
            currentIndexProfile--;
            LoadProfileFromList();
        }
    }
}
