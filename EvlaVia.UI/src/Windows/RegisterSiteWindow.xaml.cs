/*
 * Lets a licensed user either register a new customer site or continue with an existing one, then
 * records the result in the shared Config.License and replaces the primary from-address.
 * Window_Loaded chooses which panels appear from the counts of CustomerSites and
 * CustomerCompanies; the radio button switches panels and the company combo filters the site list.
 * Each action button checks its inputs on the UI thread, then starts a BackgroundWorker whose
 * DoWork reads the controls through Dispatcher.Invoke and calls LicenseManager. On success DoWork
 * sets DialogResult to true and closes the window, and both paths end in
 * PopulateFromAddressFromLicense.
 */
using Newtonsoft.Json;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Licensing;
using LicenseManager = EvlaVia.Helpers.Licensing.LicenseManager;
using EvlaVia.UI.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for RegisterSiteWindow.xaml
    /// </summary>
    public partial class RegisterSiteWindow : Window
    {
        #region Constructor
        public RegisterSiteWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region Window Event Methods
        /// <summary>
        /// Window Load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var countryCodes = new CountryCodeRepository().GetEvlaViaCountries();
            cmbCountry.ItemsSource = countryCodes;
            cmbCountry.DisplayMemberPath = "CountryName";
            cmbCountry.SelectedValuePath = "CountryName";
            // The country combo matches on CountryName for both display and value, so the stored
            // license country is preselected by name.
            cmbCountry.SelectedValue = Config.License.CountryName;

            // Everything starts hidden, and the branches below reveal only the panels that fit the
            // license state.
            this.spOptions.Visibility = this.spExisingSite.Visibility = this.spRegisterNewSite.Visibility = this.btnRegister.Visibility = this.btnContinue.Visibility = Visibility.Hidden;

            // With no sites yet, only the register panel is shown; the options stay hidden, so the
            // user cannot switch to the existing-site panel.
            if (Config.License.CustomerSites.Count == 0)
            {
                this.spRegisterNewSite.Visibility = this.btnRegister.Visibility = Visibility.Visible;
            }
            else if (Config.License.CustomerSites.Count > 0)
            {
                cmbSites.ItemsSource = Config.License.CustomerSites;
                cmbSites.DisplayMemberPath = "SiteName";
                cmbSites.SelectedValuePath = "CustomerSiteId";
                this.spExisingSite.Visibility = this.spOptions.Visibility = this.btnContinue.Visibility = Visibility.Visible;
                rdbtnExisintSite.IsChecked = true;
                // When the site count has reached the licensed number, the options are disabled so
                // no further site can be registered. For example, NumberOfSites 3 with 3 sites
                // leaves only the existing-site path.
                if (Config.License.CustomerSites.Count == Config.License.NumberOfSites)
                {
                    spOptions.IsEnabled = false;
                }
            }
            // With several companies the site list is cleared until a company is chosen;
            // cmbCompany_SelectionChanged then refills it with that company's sites.
            if (Config.License.CustomerCompanies.Count > 1)
            {
                gridCompany.Visibility = Visibility.Visible;
                cmbCompany.ItemsSource = Config.License.CustomerCompanies;
                cmbCompany.DisplayMemberPath = "CompanyName";
                cmbCompany.SelectedValuePath = "Id";
                cmbSites.ItemsSource = null;
            }
        }

        /// <summary>
        /// Drag window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        #endregion

        #region UI Events

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)

        {
            // This check is needed because RegisterNewSite_DoWork reads cmbCompany.SelectedValue
            // when there is more than one company, which would fail on null.
            if (Config.License.CustomerCompanies.Count > 1 && cmbCompany.SelectedValue == null)
            {
                EvlaViaMessageBox.Show("Please select company", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Only the site name is required; the other fields may be blank.
            if (txtSiteName.Text.Trim() == string.Empty)
            {
                EvlaViaMessageBox.Show("Please enter site name", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += RegisterNewSite_DoWork;
            // Runs after DoWork whether it succeeded or not, since DoWork catches its own
            // exceptions, so the panel is always re-enabled.
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spRegisterNewSite.IsEnabled = true;
            };
            // The overlay is shown and the panel disabled before starting, so the button cannot be
            // pressed again while the request runs.
            loadingControl.IsAdornerVisible = true;
            spRegisterNewSite.IsEnabled = false;
            worker.RunWorkerAsync();
        }
        private void RegisterNewSite_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CustomerSite newSite = new CustomerSite();
                newSite.CustomerId = Config.License.CustomerId;
                newSite.IsTestSerialKey = Config.License.IsTestSerialKey;

                // Controls belong to the UI thread, so they are read through Invoke; Invoke is
                // synchronous, so newSite is fully filled before RegisterSite is called.
                this.Dispatcher.Invoke(() =>
                {
                    // More than one company uses the combo's Id, exactly one uses that company,
                    // and zero leaves CompanyId at its default.
                    if (Config.License.CustomerCompanies.Count > 1)
                    {
                        newSite.CompanyId = Convert.ToInt32(cmbCompany.SelectedValue.ToString());
                    }
                    else if (Config.License.CustomerCompanies.Count == 1)
                    {
                        newSite.CompanyId = Config.License.CustomerCompanies.FirstOrDefault().Id;
                    }
                    newSite.SiteName = txtSiteName.Text;
                    newSite.ContactName = txtContact.Text;
                    newSite.Address = txtAddress.Text;
                    newSite.Address2 = txtAddress2.Text;
                    newSite.City = txtCity.Text;
                    newSite.State = txtState.Text;
                    newSite.Zip = txtZip.Text;
                    newSite.ContactPhone = txtPhone.Text;
                    newSite.ContactMobile = txtMobile.Text;
                    newSite.ContactEmail = txtEmail.Text;
                    // cmbCountry.Text is the displayed CountryName, so CountryCode receives the
                    // country name.
                    newSite.CountryCode = cmbCountry.Text;
                });

                LicenseManager licenseManager = new LicenseManager();
                // On failure Message carries the error text to show; on success it carries the new
                // CustomerPC as JSON.
                ServiceResponse serviceResponse = licenseManager.RegisterSite(newSite, AppUtility.GetRunningVersion());
                if (serviceResponse.IsSucceeded == false)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(serviceResponse.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                    return;
                }
                // Config.License is changed only after a successful response.
                CustomerPC customerPC = JsonConvert.DeserializeObject<CustomerPC>(serviceResponse.Message.ToString());
                Config.License.CustomerPC = customerPC;
                Config.License.CompanyId = newSite.CompanyId;
                PopulateFromAddressFromLicense(newSite);

                this.Dispatcher.Invoke(() =>
                {
                    this.DialogResult = true;
                    this.Close();
                });
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and shown, and DialogResult stays unset, so
                // the window remains open.
                LogHelper.LogMessage(ex.ToString(), "", "RegisterNewSite_DoWork");
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Control_GotFocus(object sender, RoutedEventArgs e)
        {
            // Moves focus into the template part named "textBox" of the ContentControl that
            // received it; the sender must be a ContentControl whose template has that part.
            var parentControl = sender as ContentControl;
            var textBox = parentControl.Template.FindName("textBox", parentControl) as TextBox;
            textBox.Focus();
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            if (Config.License.CustomerCompanies.Count > 1 && cmbCompany.SelectedValue == null)
            {
                EvlaViaMessageBox.Show("Please select company", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Covers the multi-company case, where cmbSites stays empty until a company is chosen.
            if (cmbSites.SelectedValue == null)
            {
                EvlaViaMessageBox.Show("Please select site", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += ContinueWorker_DoWork;
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spExisingSite.IsEnabled = true;
            };
            loadingControl.IsAdornerVisible = true;
            spExisingSite.IsEnabled = false;
            worker.RunWorkerAsync();
        }
        private void ContinueWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CustomerSite existingSite = new CustomerSite();
                // Stays -1 if the selected value does not parse as a long.
                long customerSiteId = -1;
                this.Dispatcher.Invoke(() =>
                {
                    long.TryParse(cmbSites.SelectedValue.ToString(), out customerSiteId);
                });

                // A normal license asks the server to activate this PC for the site; the reply is
                // a LicenseConfig as JSON, and its first site supplies the from-address.
                if (Config.License.IsTestSerialKey == false)
                {
                    LicenseManager licenseManager = new LicenseManager();
                    ServiceResponse serviceResponse = licenseManager.ActivateSitePC(customerSiteId, AppUtility.GetRunningVersion());
                    if (serviceResponse.IsSucceeded == false)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show(serviceResponse.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        });
                        return;
                    }
                    LicenseConfig licenseConfig = JsonConvert.DeserializeObject<LicenseConfig>(serviceResponse.Message.ToString());
                    Config.License.CustomerPC = licenseConfig.CustomerPC;
                    existingSite = licenseConfig.CustomerSites.FirstOrDefault();
                }
                else
                {
                    // A test key makes no server call and instead fills the existing CustomerPC
                    // with fixed values and takes the site from the local list.
                    Config.License.CustomerPC.Id = 1;
                    Config.License.CustomerPC.CustomerSiteId = customerSiteId;
                    Config.License.CustomerPC.AID = "~";
                    Config.License.CustomerPC.PCName = "Temp-PC";
                    // The site is looked up by the id parsed above.
                    existingSite = Config.License.CustomerSites.FirstOrDefault(p => p.CustomerSiteId == customerSiteId);
                    Config.License.CompanyId = existingSite.CompanyId;
                }
                // Runs on the worker thread, before the window is closed.
                PopulateFromAddressFromLicense(existingSite);
                this.Dispatcher.Invoke(() =>
                {
                    this.DialogResult = true;
                    this.Close();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "ContinueWorker_DoWork");
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        /// <summary>
        /// Add from-address based in License data
        /// </summary>
        private void PopulateFromAddressFromLicense(dynamic customerSite)
        {
            // Parameter is dynamic, so either site object works as long as it has the members read
            // below; a missing member throws at run time and is caught by the caller's catch.
            FromAddressRepository repository = new FromAddressRepository();

            // Delete all old primary from adress
            repository.DeleteAllPrimaryAddress();

            // Add new from address
            FromAddress fromAddress = new FromAddress
            {
                Contact = customerSite.ContactName == null ? "" : customerSite.ContactName,
                CompanyName = Config.License.CompanyName == null ? "" : Config.License.CompanyName,
                Address1 = customerSite.Address == null ? "" : customerSite.Address,
                Address2 = customerSite.Address2 == null ? "" : customerSite.Address2,
                City = customerSite.City == null ? "" : customerSite.City,
                State = customerSite.State == null ? "" : customerSite.State,
                PostalCode = customerSite.Zip == null ? "" : customerSite.Zip,
                CountryName = customerSite.CountryCode == null ? "" : customerSite.CountryCode,
                Phone = customerSite.ContactPhone == null ? "" : customerSite.ContactPhone,
                Email = customerSite.ContactEmail == null ? "" : customerSite.ContactEmail,
                TaxId = "",
                Ext = "",
                IsPrimary = true,
            };
            // The old primary addresses were deleted first, so after this insert the new address
            // is the one this method marks primary. Null site fields were stored as empty strings,
            // and CountryName takes the site's CountryCode value.
            repository.Insert(fromAddress);
        }

        #endregion


        private void rdbtnExisintSite_Checked(object sender, RoutedEventArgs e)
        {
            // All panels are hidden first, so exactly one panel and its button end up visible.
            this.spExisingSite.Visibility = this.spRegisterNewSite.Visibility = this.btnRegister.Visibility = this.btnContinue.Visibility = Visibility.Hidden;
            // The else branch covers the unchecked state and shows the register panel.
            if (rdbtnExisintSite.IsChecked.Value)
            {
                spExisingSite.Visibility = btnContinue.Visibility = Visibility.Visible;
                cmbSites.Focus();
            }
            else
            {
                spRegisterNewSite.Visibility = btnRegister.Visibility = Visibility.Visible;
                txtSiteName.Focus();
            }
        }

        private void cmbCompany_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToInt32 turns a null selection into 0, so the site list is then filtered to
            // CompanyId 0. For example, choosing company 7 lists only sites with CompanyId 7.
            int companyId = Convert.ToInt32(cmbCompany.SelectedValue);
            cmbSites.ItemsSource = Config.License.CustomerSites.Where(p => p.CompanyId == companyId).ToList();
        }
    }
}
