/*
 * Edits the mapping of ERP country aliases to country codes, plus the base currency and the UPS,
 * FedEx and DHL shipment currencies. The grid binds to a CountryCodeViewModel, which is rebuilt
 * whenever the country filter changes. Whenever the filter rebuilds the model, it pads the list to
 * 18 rows with empty rows. Editing the row flagged IsLastRow appends another empty row. On load
 * the host window's Save image is shown and hooked, and on unload it is unhooked. Saving first
 * confirms shared-mode changes, then checks password access, then validates the grid. It then
 * writes country codes and currencies through repositories and copies the combo texts into
 * Config.SystemSetup. Deleting a stored alias removes it from the database immediately, not on
 * Save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Configuration.ERP;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.SystemSetup
{
    /// <summary>
    /// Interaction logic for TableMaintenanceControl.xaml
    /// </summary>
    public partial class TableMaintenanceControl : UserControl
    {
        #region Properties

        /// <summary>
        /// The host window's Save image, kept in a field so Unloaded can detach the handler
        /// attached in Loaded.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// Built with -1, which is also the Tag of the "All" filter item. LoadSettings reads the
        /// country list and currencies from this instance.
        /// </summary>
        private CountryCodeViewModel model = new CountryCodeViewModel(-1);
        private ObservableCollection<FormulaCategoryModel> lstFormulaCategories = new ObservableCollection<FormulaCategoryModel>();

        #endregion Properties

        #region Construtors

        public TableMaintenanceControl()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var mainWindow = Window.GetWindow(this);

            var lblPageTitle = mainWindow.FindName("lblPageTitle") as Label;
            img = mainWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            // Detached again in UserControl_Unloaded, because the Save image belongs to the host
            // window rather than to this control.
            img.MouseDown += Img_MouseDown;
            lblPageTitle.Content = "Tables Maintenance";

            LoadSettings();
        }

        private void LoadSettings()
        {
            //Country Code
            cmbCountryCode.SelectedValuePath = "Tag";
            // Clearing first keeps a repeated load from duplicating entries.
            cmbCountryCode.Items.Clear();
            // Each item carries a country Id in Tag, which SelectedValue returns to
            // cmbCountryCode_SelectionChanged; "All" uses -1.
            cmbCountryCode.Items.Add(new System.Windows.Controls.ComboBoxItem { Content = "All", Tag = -1, IsSelected = true });

            foreach (var country in model.CountryCodes)
            {
                cmbCountryCode.Items.Add(new System.Windows.Controls.ComboBoxItem { Content = country.CountryName, Tag = country.Id });
            }

            // Placeholder rows are excluded, and the four currency combos share this one list.
            List<ERPCurrencyModel> filteredCurrencies = model.Currency.Where(p => !p.IsEmptyRow).ToList();

            cmbBaseCurrency.ItemsSource = filteredCurrencies;
            cmbUPSCurrencyCode.ItemsSource = filteredCurrencies;
            cmbDHLCurrencyCode.ItemsSource = filteredCurrencies;
            cmbFedExCurrencyCode.ItemsSource = filteredCurrencies;

            // All four combos display ISOCurrency, so the stored codes assigned to Text below are
            // matched against that value.
            cmbBaseCurrency.DisplayMemberPath = cmbUPSCurrencyCode.DisplayMemberPath = cmbFedExCurrencyCode.DisplayMemberPath = cmbDHLCurrencyCode.DisplayMemberPath = "ISOCurrency";

            // HasFedEx and HasUPS must hold values here. The DHL combo is never disabled by this
            // method.
            lblFedExRatingCurrency.IsEnabled = cmbFedExCurrencyCode.IsEnabled = Config.License.HasFedEx.Value;
            lblUPSRatingCurrency.IsEnabled = cmbUPSCurrencyCode.IsEnabled = Config.License.HasUPS.Value;

            cmbBaseCurrency.Text = Config.SystemSetup.CurrencyConfiguration.BaseCurrency;
            cmbUPSCurrencyCode.Text = Config.SystemSetup.CurrencyConfiguration.UPSShipmentCurrency;
            cmbFedExCurrencyCode.Text = Config.SystemSetup.CurrencyConfiguration.FedExShipmentCurrency;
            cmbDHLCurrencyCode.Text = Config.SystemSetup.CurrencyConfiguration.DHLShipmentCurrency;

        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Outside PC mode the settings are shared, so the save continues only if the user
            // answers Yes.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                    return;
            }

            // Without configuration access, the password window must return true before anything
            // is validated or saved.
            if (!Config.IsConfigurationAccess)
            {
                EvlaVia.UI.Windows.PasswordProtectionWindow passwordProtectionWindow = new Windows.PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                    return;
            }

            if (!Validate())
                return;

            // The country codes and currencies are written first, and the in-memory currency
            // configuration is updated only after both calls return.
            SaveCountryCodes();
            SaveCurrencies();

            Config.SystemSetup.CurrencyConfiguration.BaseCurrency = cmbBaseCurrency.Text;
            Config.SystemSetup.CurrencyConfiguration.UPSShipmentCurrency = cmbUPSCurrencyCode.Text;
            Config.SystemSetup.CurrencyConfiguration.FedExShipmentCurrency = cmbFedExCurrencyCode.Text;
            Config.SystemSetup.CurrencyConfiguration.DHLShipmentCurrency = cmbDHLCurrencyCode.Text;

            EvlaViaMessageBox.Show("Table Maintenance has been saved successfully.", "Confirmation");
        }

        private void SaveCountryCodes()
        {
            ERPCountryCodeRepository erpCountryCodeRepository = new ERPCountryCodeRepository();
            // Only rows with a chosen country code that are not flagged IsEvlavia are inserted.
            // Placeholder rows still hold -1, so they are dropped.
            erpCountryCodeRepository.InsertCountryCodes(model.ERPCountryCodes.Where(p => p.CountryCode_Id != -1 && !p.IsEvlavia).ToList());
        }

        private void SaveCurrencies()
        {
            CurrencyRepository currencyRepository = new CurrencyRepository();
            // Only currencies that have an ERP mapping and are not placeholder rows are written.
            currencyRepository.UpdateAll(model.Currency.Where(p => p.ERPCurrency != null && !p.IsEmptyRow).ToList());
        }

        private bool Validate()
        {
            // Checks binding validation errors only on grid rows present in the visual tree.
            if (FindVisualChildren<DataGridRow>(dataGridCountryCodes).Any(row => Validation.GetHasError(row)))
            {
                EvlaViaMessageBox.Show("Please fix error(s) shown in red border", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // First pass: collects the lowercased names of all real rows, so the second pass can
            // count duplicates without regard to case.
            List<string> strCodes = new List<string>();
            foreach (var cur in dataGridCountryCodes.Items)
            {
                ERPCountryCodeModel erpCountryCode = cur as ERPCountryCodeModel;
                if (!erpCountryCode.IsLastRow && !erpCountryCode.IsEmptyRow)
                {
                    strCodes.Add(erpCountryCode.ERPCountryName.ToLower());
                }
            }

            foreach (var cur in dataGridCountryCodes.Items)
            {
                ERPCountryCodeModel erpCountryCode = cur as ERPCountryCodeModel;
                if (!erpCountryCode.IsLastRow && !erpCountryCode.IsEmptyRow)
                {
                    // The first failing row stops validation and shows a single message.
                    if (erpCountryCode.CountryCode_Id == -1)
                    {
                        EvlaViaMessageBox.Show("Please select Country Code", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(erpCountryCode.ERPCountryName))
                    {
                        EvlaViaMessageBox.Show("Please enter ERP Country Name", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    // The row's own name is in the list, so a count above 1 means a duplicate. For
                    // example, "Holland" and "holland" give a count of 2 and fail.
                    if (strCodes.Where(p => p == erpCountryCode.ERPCountryName.ToLower()).Count() > 1)
                    {
                        EvlaViaMessageBox.Show("Code is already used.", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Walks the visual tree depth-first and lazily yields every descendant of type T, each
        /// parent before its children. A null root yields nothing.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Without this, the host's Save image would keep calling this control's save handler
            // after the page is left.
            img.MouseDown -= Img_MouseDown;
        }

        /// <summary>
        /// Clears IsLastRow on every row, so the row added below is the only one that carries it.
        /// </summary>
        private void AddNewRow(bool _isEmptyRow = false, bool isAddNew = false)
        {
            foreach (ERPCountryCodeModel erpCountryCode in model.ERPCountryCodes)
            {
                erpCountryCode.IsLastRow = false;
            }

            if (isAddNew)
            {
                //insert new row at first for new country code
                model.ERPCountryCodes.Insert(0, new ERPCountryCodeModel
                {
                    CountryCode_Id = -1,
                    ERPCountryName = "",
                    IsLastRow = true,
                    IsEmptyRow = _isEmptyRow,
                    IsEvlavia = false
                });
            }
            else
            {
                model.ERPCountryCodes.Add(new ERPCountryCodeModel
                {
                    CountryCode_Id = -1,
                    ERPCountryName = "",
                    IsLastRow = true,
                    IsEmptyRow = _isEmptyRow,
                    IsEvlavia = false
                });
            }
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var erpCountryCode = (sender as Image).DataContext as ERPCountryCodeModel;
            // Last or empty rows are removed from the grid only, with no prompt and no database
            // call.
            if (erpCountryCode.IsLastRow || erpCountryCode.IsEmptyRow)
            {
                model.ERPCountryCodes.Remove(erpCountryCode);
                return;
            }

            if (EvlaViaMessageBox.Show("Country Alias: " + erpCountryCode.ERPCountryName + Environment.NewLine + Environment.NewLine
                + " Are you sure you want to delete?", "Delete Country Code", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                model.ERPCountryCodes.Remove(erpCountryCode);
                // The stored record is deleted only when both a code and a name are set; the row
                // leaves the grid either way.
                if (erpCountryCode.CountryCode_Id != -1 && erpCountryCode.ERPCountryName != "")
                {
                    ERPCountryCodeRepository erpCountryCodeRepository = new ERPCountryCodeRepository();
                    erpCountryCodeRepository.Delete((long)erpCountryCode.CountryCode_Id, erpCountryCode.ERPCountryName);
                }
            }
        }

        private void cmbCountryCode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbCountryCode.SelectedValue == null)
                return;

            // Rebuilds the model for the selected country id (-1 for "All") and rebinds the page
            // to it, so edits held in the previous model are dropped.
            model = new CountryCodeViewModel(Convert.ToInt64(cmbCountryCode.SelectedValue));
            this.DataContext = model;

            int count = model.ERPCountryCodes.Count;
            // Pads the list to 18 rows. For example, 4 loaded rows get 14 empty rows, and each
            // added row takes over IsLastRow, so the final one ends up as the last row. At 18 or
            // more rows, none are added.
            if (count < 18)
            {
                for (int i = 1; i <= 18 - count; i++)
                {
                    AddNewRow(_isEmptyRow: true);
                }
            }

        }

        private void AddNewRowIfNeeded(object sender)
        {
            // The sender must be a Control bound to an ERPCountryCodeModel.
            var erpCountryCode = (sender as Control).DataContext as ERPCountryCodeModel;
            // Once edited, the row counts as a real row for validation and saving.
            erpCountryCode.IsEmptyRow = false;

            // Only editing the flagged last row appends another empty row after it.
            if (!erpCountryCode.IsLastRow)
                return;

            AddNewRow(_isEmptyRow: true);
        }

        private void TextBox_Key(object sender, KeyEventArgs e)
        {
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void imgAddEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Window mainWindow = Window.GetWindow(this);

            // Opens the package type window modally over the host window.
            var packageTypeWindow = new PackageTypeWindow
            {
                Owner = mainWindow
            };
            packageTypeWindow.ShowDialog();
        }

        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Inserts an empty row at the top and flags it as the last row; editing it then
            // appends another empty row at the bottom.
            AddNewRow(true, true);
        }

        #endregion Events
    }
}
