using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Controls.Configuration.SystemSetup;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Endicia;
using EvlaVia.CarrierApi.USPS.V1;

namespace EvlaVia.UI.Controls.Configuration.Carrier.USPS
{
    public partial class CarrierApiOptionsControl : UserControl
    {
        private int currentIndexRole = 0;
        private readonly bool selectEndicia;
        private bool settingsLoaded;
        private bool isLoadingAccounts;

        public CarrierApiOptionsControl() : this(false)
        {
        }

        private AdornedControl loadingControl = new AdornedControl();
        private Image img = new Image();
        private List<UspsRole> lstUspsRoles = new List<UspsRole>();
        private readonly System.Windows.Threading.DispatcherTimer tokenRefreshTimer = new System.Windows.Threading.DispatcherTimer
        {
            Interval = TimeSpan.FromSeconds(15)
        };

        public CarrierApiOptionsControl(bool selectEndicia)
        {
            this.selectEndicia = selectEndicia;
            InitializeComponent();
            tokenRefreshTimer.Tick += async (sender, args) => await LoadSeraAccounts(renewExpiring: true);
        }

        private void Provider_Checked(object sender, RoutedEventArgs e)
        {
            if (spUspsSettings == null || spEndiciaSettings == null || gridRolesColumn == null)
                return;

            var useUsps = rdProviderUsps.IsChecked == true;
            spUspsSettings.Visibility = useUsps ? Visibility.Visible : Visibility.Collapsed;
            spEndiciaSettings.Visibility = useUsps ? Visibility.Collapsed : Visibility.Visible;
            gridRolesColumn.Visibility = useUsps ? Visibility.Visible : Visibility.Collapsed;
            Grid.SetColumnSpan(spProviderPanel, useUsps ? 1 : 3);
        }

        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            Window parentWindow = Window.GetWindow(this);
            if (parentWindow == null)
                return;

            var lblTitle = parentWindow.FindName("lblPageTitle") as System.Windows.Controls.Label;
            loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown -= Img_MouseDown;
            img.MouseDown += Img_MouseDown;
            lblTitle.Content = "Postal API Configuration";

            if (!settingsLoaded)
            {
                LoadSettings();
                LoadEndiciaSettings();
                LoadRoles();
                settingsLoaded = true;
            }

            LoadSelectedProvider();
            chkEnableUsps_Checked(null, null);
            chkEndiciaEnable_Checked(null, null);
            await LoadSeraAccounts(renewExpiring: true);

        }

        private void LoadSelectedProvider()
        {
            var selectedProvider = Config.SystemSetup.CarrierOptions.USPS.SelectedApiProvider;
            var useEndicia = string.IsNullOrWhiteSpace(selectedProvider)
                ? selectEndicia
                : string.Equals(selectedProvider.Trim(), "SERA", StringComparison.OrdinalIgnoreCase);
            rdProviderEndicia.IsChecked = useEndicia;
            rdProviderUsps.IsChecked = !useEndicia;
            Provider_Checked(null, null);
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() && EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                return;

            if (!Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                    return;
            }

            if (rdProviderEndicia.IsChecked == true)
                SaveEndiciaSettings();
            else
                SaveSettings();
            Config.SystemSetup.CarrierOptions.USPS.SelectedApiProvider = rdProviderEndicia.IsChecked == true ? "SERA" : "USPS";
            EvlaViaMessageBox.Show("Carrier API Options has saved successfully.");
        }

        private void LoadSettings()
        {
            txtConsumerKey.Text = Config.SystemSetup.CarrierOptions.USPS.UserId;
            if (Config.SystemSetup.CarrierOptions.USPS.Mode == ApiMode.Demo.ToString())
                rdUSPSDemo.IsChecked = true;
            else if (Config.SystemSetup.CarrierOptions.USPS.Mode == ApiMode.Live.ToString())
                rdUSPSLive.IsChecked = true;
            chkEnableUsps.IsChecked = Config.SystemSetup.CarrierOptions.USPS.IsEnabled;
            txtUspsSecret.Password = Config.SystemSetup.CarrierOptions.USPS.Password;
            txtBaseUrl.Text = Config.SystemSetup.CarrierOptions.USPS.BaseUrl;
        }

        private void SaveSettings()
        {
            Config.SystemSetup.CarrierOptions.USPS.UserId = txtConsumerKey.Text;
            Config.SystemSetup.CarrierOptions.USPS.Password = txtUspsSecret.Password;
            Config.SystemSetup.CarrierOptions.USPS.BaseUrl = txtBaseUrl.Text;
            if (rdUSPSDemo.IsChecked.Value)
                Config.SystemSetup.CarrierOptions.USPS.Mode = ApiMode.Demo.ToString();
            else if (rdUSPSLive.IsChecked.Value)
                Config.SystemSetup.CarrierOptions.USPS.Mode = ApiMode.Live.ToString();
            Config.SystemSetup.CarrierOptions.USPS.IsEnabled = chkEnableUsps.IsChecked.Value;

            UpdateRolesList();
            
            var uspsRolesRepo = new UspsRoleRepository();
            uspsRolesRepo.UpdateAll(lstUspsRoles);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            tokenRefreshTimer.Stop();
            if (img != null)
            {
                img.MouseDown -= Img_MouseDown;
            }
        }

        private void chkEnableUsps_Checked(object sender, RoutedEventArgs e)
        {
            gridUSPS.IsEnabled = chkEnableUsps.IsChecked.Value;
            spUspsRolesPanel.IsEnabled = chkEnableUsps.IsChecked.Value;
        }

        private void imgTestUsps_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Mode mode = rdUSPSLive.IsChecked.Value ? Mode.Live : Mode.Demo;
            var oAuthApi = new UspsOauth(txtConsumerKey.Text, txtUspsSecret.Password, mode, txtBaseUrl.Text);
            
            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                var oauthResponse = oAuthApi.Authenticate();
                if (oauthResponse == null || string.IsNullOrEmpty(oauthResponse.access_token))
                {
                    this.Dispatcher.Invoke(() => EvlaViaMessageBox.Show("Authentication Failed", "USPS Service Response", MessageBoxButton.OK, MessageBoxImage.Warning));
                    return;
                }
                 this.Dispatcher.Invoke(() => EvlaViaMessageBox.Show("Authentication Successful", "USPS Service Response"));
            };
            worker.RunWorkerCompleted += (o, ea) =>
            {
                 loadingControl.IsAdornerVisible = false;
            };
            
            loadingControl.IsAdornerVisible = true;
            worker.RunWorkerAsync();
        }

        private void imgAddEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var parentWindow = Window.GetWindow(this);
            var manageRolesWindow = new ManageRolesWindow { Owner = parentWindow };
            manageRolesWindow.ShowDialog();
        }

        private void LoadRoles()
        {
            var uspsRolesRepo = new UspsRoleRepository();
            lstUspsRoles = uspsRolesRepo.GetAll();

            if (lstUspsRoles.Count == 0)
            {
                AddNewRole();
                return;
            }
            
            LoadRolesFromList();
        }

        private void AddNewRole()
        {
            UspsRole newRole = new UspsRole()
            {
                Id = 0,
                RoleName = "",
                CRID = "",
                MID = "",
                ManifestMID = "",
                AccountType = "",
                AccountNumber = "",
                IsCRIDFixed = true,
                IsMIDFixed = true,
                IsManifestMIDFixed = true,
                IsAccountNumberFixed = true
            };
            lstUspsRoles.Add(newRole);
        }

        private void LoadRolesFromList()
        {
            if (currentIndexRole >= lstUspsRoles.Count) return;
            var role = lstUspsRoles[currentIndexRole];

            lblRoleTitle.Content = "ROLE " + (currentIndexRole + 1).ToString() + " of " + lstUspsRoles.Count.ToString();

            cmbRole.Text = role.RoleName;
            if (role.IsCRIDFixed)
            {
                ctrlCRID.rdbtnFixed.IsChecked = true;
                ctrlCRID.txtFixed.Text = role.CRID;
            }
            else
            {
                ctrlCRID.rdbtnVariable.IsChecked = true;
                ctrlCRID.cmbVariable.SetSelectedItemFromValue(role.CRID);
            }

            if (role.IsMIDFixed)
            {
                ctrlMID.rdbtnFixed.IsChecked = true;
                ctrlMID.txtFixed.Text = role.MID;
            }
            else
            {
                ctrlMID.rdbtnVariable.IsChecked = true;
                ctrlMID.cmbVariable.SetSelectedItemFromValue(role.MID);
            }

            if (role.IsManifestMIDFixed)
            {
                ctrlManifestMID.rdbtnFixed.IsChecked = true;
                ctrlManifestMID.txtFixed.Text = role.ManifestMID;
            }
            else
            {
                ctrlManifestMID.rdbtnVariable.IsChecked = true;
                ctrlManifestMID.cmbVariable.SetSelectedItemFromValue(role.ManifestMID);
            }

            cmbAccountType.Text = role.AccountType;
            if (role.IsAccountNumberFixed)
            {
                ctrlAccountNumber.rdbtnFixed.IsChecked = true;
                ctrlAccountNumber.txtFixed.Text = role.AccountNumber;
            }
            else
            {
                ctrlAccountNumber.rdbtnVariable.IsChecked = true;
                ctrlAccountNumber.cmbVariable.SetSelectedItemFromValue(role.AccountNumber);
            }
            
            EnabledDisabledRolesPaging();
        }

        private void EnabledDisabledRolesPaging()
        {
            imgPrevious.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
            imgNext.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));

            if (currentIndexRole > 0)
            {
                imgPrevious.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
            }
            if (currentIndexRole < lstUspsRoles.Count - 1)
            {
                imgNext.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
            }
        }

        private void imgAddRole_MouseDown(object sender, MouseButtonEventArgs e)
        {
            UpdateRolesList();
            AddNewRole();
            currentIndexRole = lstUspsRoles.Count - 1;
            LoadRolesFromList();
        }

        private void UpdateRolesList()
        {
            if (currentIndexRole >= lstUspsRoles.Count) return;
            var role = lstUspsRoles[currentIndexRole];

            role.RoleName = cmbRole.Text;
            
            if (ctrlCRID.rdbtnFixed.IsChecked.Value)
            {
                role.IsCRIDFixed = true;
                role.CRID = ctrlCRID.txtFixed.Text;
            }
            else
            {
                role.IsCRIDFixed = false;
                role.CRID = ctrlCRID.cmbVariable.GetValueFromSelectedHierarchy();
            }

            if (ctrlMID.rdbtnFixed.IsChecked.Value)
            {
                role.IsMIDFixed = true;
                role.MID = ctrlMID.txtFixed.Text;
            }
            else
            {
                role.IsMIDFixed = false;
                role.MID = ctrlMID.cmbVariable.GetValueFromSelectedHierarchy();
            }

            if (ctrlManifestMID.rdbtnFixed.IsChecked.Value)
            {
                role.IsManifestMIDFixed = true;
                role.ManifestMID = ctrlManifestMID.txtFixed.Text;
            }
            else
            {
                role.IsManifestMIDFixed = false;
                role.ManifestMID = ctrlManifestMID.cmbVariable.GetValueFromSelectedHierarchy();
            }

            role.AccountType = cmbAccountType.Text;
            if (ctrlAccountNumber.rdbtnFixed.IsChecked.Value)
            {
                role.IsAccountNumberFixed = true;
                role.AccountNumber = ctrlAccountNumber.txtFixed.Text;
            }
            else
            {
                role.IsAccountNumberFixed = false;
                role.AccountNumber = ctrlAccountNumber.cmbVariable.GetValueFromSelectedHierarchy();
            }
        }

        private void imgDeleteRole_MouseDown(object sender, MouseButtonEventArgs e)
        {
             var repository = new UspsRoleRepository();
             repository.Delete(lstUspsRoles[currentIndexRole].Id);
             lstUspsRoles.RemoveAt(currentIndexRole);
             
             if (lstUspsRoles.Count == 0)
             {
                 imgAddRole_MouseDown(null, null);
             }
             else if (currentIndexRole == lstUspsRoles.Count)
             {
                 currentIndexRole--;
             }
             LoadRolesFromList();
        }

        private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexRole <= 0) return;
            UpdateRolesList();
            currentIndexRole--;
            LoadRolesFromList();
        }

        private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndexRole == lstUspsRoles.Count - 1) return;
            UpdateRolesList();
            currentIndexRole++;
            LoadRolesFromList();
        }


        private void chkEndiciaEnable_Checked(object sender, RoutedEventArgs e)
        {
            dgSeraAccounts.IsEnabled = chkEnableEndicia.IsChecked.Value;
            imgAddSeraAccount.IsEnabled = chkEnableEndicia.IsChecked.Value;
        }

        private void LoadEndiciaSettings()
        {
            chkEnableEndicia.IsChecked = Config.SystemSetup.CarrierOptions.Endicia.IsEnabled;
        }

        private void SaveEndiciaSettings()
        {
            Config.SystemSetup.CarrierOptions.Endicia.IsEnabled = chkEnableEndicia.IsChecked.Value;
        }

        private async Task LoadSeraAccounts(bool renewExpiring)
        {
            if (isLoadingAccounts)
                return;

            isLoadingAccounts = true;
            tokenRefreshTimer.Stop();
            try
            {
                var accounts = await Task.Run(() =>
                {
                    var repository = new SERAAccountRepository();
                    var result = repository.GetAll();
                    if (renewExpiring)
                    {
                        foreach (var account in result.Where(p => p.Status == SERAAccountStatus.Active.ToString() &&
                                                                  EndiciaTokenManager.IsExpiring(p)))
                        {
                            string ignoredError;
                            EndiciaTokenManager.Renew(account, out ignoredError);
                        }
                    }
                    return result;
                });
                if (!IsLoaded)
                    return;
                var selectedId = (dgSeraAccounts.SelectedItem as SERAAccountRow)?.Id;
                dgSeraAccounts.ItemsSource = accounts.Select(p => new SERAAccountRow(p)).ToList();
                dgSeraAccounts.SelectedItem = (dgSeraAccounts.ItemsSource as List<SERAAccountRow>)
                    ?.FirstOrDefault(p => p.Id == selectedId);
                tokenRefreshTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                if (IsLoaded)
                    EvlaViaMessageBox.Show(ex.Message, "SERA Accounts Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                isLoadingAccounts = false;
            }
        }

        private async void imgAddSeraAccount_MouseUp(object sender, MouseButtonEventArgs e)
        {
            await ShowSeraAccountWindow(null);
        }

        private async void dgSeraAccounts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var row = (dgSeraAccounts.ContainerFromElement(e.OriginalSource as DependencyObject) as DataGridRow)?.Item as SERAAccountRow;
            if (row == null || e.OriginalSource is Image)
                return;
            var repository = new SERAAccountRepository();
            var account = repository.Get(row.Id);
            await ShowSeraAccountWindow(account);
        }

        private async Task ShowSeraAccountWindow(SERAAccount account)
        {
            var window = new SERAAccountWindow(account)
            {
                Owner = Window.GetWindow(this)
            };
            if (window.ShowDialog() == true)
            {
                await LoadSeraAccounts(false);
            }
        }

        private async void imgRenewSeraAccount_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var row = (sender as FrameworkElement)?.DataContext as SERAAccountRow;
            if (row == null)
                return;
            string error = null;
            bool renewed = false;
            loadingControl.IsAdornerVisible = true;
            try
            {
                renewed = await Task.Run(() =>
                {
                    var repository = new SERAAccountRepository();
                    var account = repository.Get(row.Id);
                    return EndiciaTokenManager.Renew(account, out error, true);
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                EvlaViaMessageBox.Show(ex.Message, "Renew SERA Token", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            finally
            {
                loadingControl.IsAdornerVisible = false;
            }
            await LoadSeraAccounts(false);
            if (!renewed && EvlaViaMessageBox.Show(error + Environment.NewLine + Environment.NewLine + "Do you want to authorize this account now?",
                    "Renew SERA Token", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                await ShowSeraAccountWindow(new SERAAccountRepository().Get(row.Id));
            }
        }

        private async void imgDeleteSeraAccount_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var row = (sender as FrameworkElement)?.DataContext as SERAAccountRow;
            if (row == null)
                return;
            if (EvlaViaMessageBox.Show(
                    $"Are you sure you want to delete SERA account '{row.Title}' ({row.Code})?",
                    "Delete SERA Account", MessageBoxButton.YesNo, MessageBoxImage.Question)
                != MessageBoxResult.Yes)
                return;
            var repository = new SERAAccountRepository();
            repository.Delete(row.Id);
            await LoadSeraAccounts(false);
        }

    }
}
