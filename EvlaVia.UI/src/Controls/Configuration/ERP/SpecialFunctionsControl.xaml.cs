/*
 * Loads, edits and saves the order-processing special functions: bulk shipping, rate shopping,
 * parcel creation, automated shipping and failed auto-ship retries. On Loaded the control takes
 * the host window's title label and save image, attaches the save handler to that image, and
 * LoadSettings copies Config values into the formula pickers, check boxes and text boxes. Clicking
 * the save image runs SaveSettings, which asks for confirmation and a password, then validates
 * each enabled feature before writing everything back to Config. The record of which PC owns
 * automated shipping is stored as JSON through SettingsHelper, and IsAutoShippingValidate reads it
 * back. The Shipments At A Time dialog writes its own setting straight to Config, outside the save
 * path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Forms = System.Windows.Forms;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Prinetra.Library.Repository;
using EvlaVia.Syspro.Library.Repository;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.SLC.Library.Helpers;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for SpecialFunctionsControl.xaml
    /// </summary>
    public partial class SpecialFunctionsControl : System.Windows.Controls.UserControl
    {
        public SpecialFunctionsControl()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds the host window's save image once Loaded has run. It starts as a new detached
        /// Image, so the Unloaded handler has an object to detach from even when Loaded returned
        /// before finding a window.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// Wires this control into its host window, then fills the controls from Config. The title,
        /// the save button and the loading of settings all depend on the host window being found.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            // When the control is not inside a Window there is no title label or save image to
            // use, so nothing is wired and no settings are loaded.
            if (window == null)
            {
                return;
            }

            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            // The save button belongs to the host window, not to this control, and is looked up by
            // its element name "btnSave" and made visible.
            this.img = window.FindName("btnSave") as Image;
            img.Visibility = System.Windows.Visibility.Visible;
            // Loaded adds this handler and Unloaded removes the same target and method, so the two
            // events must stay paired to keep exactly one save handler attached.
            this.img.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.Img_MouseDown);

            // This comparison is against the enum's description text, not its ToString name.
            // Hidden keeps the bulk shipping label and panel in the layout while hiding them.
            if (Config.License.ERPName == EnumHelper.GetEnumDescription(Common.Enums.ERPName.Prinetra))
            {
                this.lblBulkShipping.Visibility = this.spBulkShippingPanel.Visibility = System.Windows.Visibility.Hidden;
            }


            lblPageTitle.Content = "Special Functions";

            this.LoadSettings();
        }

        /// <summary>
        /// Copies the saved configuration into the controls. Picker flags, return types and
        /// categories are set first, then each picker is bound, and only then are selections
        /// restored from Config. Keep that order when adding a picker. The check box handlers are
        /// called at the end of each group so that panel enabled and visible states match the
        /// restored values.
        /// </summary>
        private void LoadSettings()
        {
            // These pickers list formulas only, with no static values, except the printer picker,
            // which is configured below.
            this.cbvCarrierServicesExclude.IsDisplayStaticValues = this.cbxOrderListQualification.IsDisplayStaticValues = this.cbvDimensions.IsDisplayStaticValues = this.cbvWeight.IsDisplayStaticValues = false;
            this.cbvResidentialDeliveryIf.IsDisplayFormulaOnly = this.cbvCreateParcelQualifyIf.IsDisplayFormulaOnly = this.cbvDimensions.IsDisplayFormulaOnly = this.cbvWeight.IsDisplayFormulaOnly = this.cbvCarrierServicesExclude.IsDisplayFormulaOnly = this.cbvSelectRateAutomatically.IsDisplayFormulaOnly = this.cbvRateShopQualifyIf.IsDisplayFormulaOnly = false;
            // The return type narrows which formulas each picker offers: a list type for the
            // exclusion and order list pickers, bool for the qualify-if conditions, and void for
            // weight and dimensions.
            this.cbvCarrierServicesExclude.FormulaReturnType = this.cbxOrderListQualification.FormulaReturnType = typeof(System.Windows.Documents.List);
            this.cbvSelectRateAutomatically.FormulaReturnType = this.cbvResidentialDeliveryIf.FormulaReturnType = this.cbvRateShopQualifyIf.FormulaReturnType = this.cbvCreateParcelQualifyIf.FormulaReturnType = typeof(bool);
            this.cbvWeight.FormulaReturnType = this.cbvDimensions.FormulaReturnType = typeof(void);

            this.cbvCreateParcelQualifyIf.FormulaCategoryType = ConfigFormulaType.Output.ToString();
            this.cbvRateShopQualifyIf.FormulaCategoryType = this.cbvSelectRateAutomatically.FormulaCategoryType = this.cbvCarrierServicesExclude.FormulaCategoryType = this.cbvResidentialDeliveryIf.FormulaCategoryType = ConfigFormulaType.ShipTo.ToString();
            this.cbvWeight.FormulaCategoryType = this.cbvDimensions.FormulaCategoryType = ConfigFormulaType.ShipTo.ToString();

            //Printer selection
            cbxPrinterSelection.IsDisplayFormulaOnly = true;
            // The printer picker offers formulas of the Prn category plus a static group labelled
            // "System Printers", built from the names in PrinterSettings.InstalledPrinters.
            cbxPrinterSelection.FormulaCategoryType = ConfigFormulaType.Prn.ToString();
            cbxPrinterSelection.StaticValueText = "System Printers";
            List<string> printers = new List<string>();
            foreach (var item in PrinterSettings.InstalledPrinters)
                printers.Add(item.ToString());
            cbxPrinterSelection.StaticValuesList = printers;
            cbxPrinterSelection.Bind();

            this.cbvSelectRateAutomatically.Bind();
            this.cbvCarrierServicesExclude.Bind();
            this.cbvWeight.Bind();
            this.cbvDimensions.Bind();
            this.cbvResidentialDeliveryIf.Bind();
            this.cbvCreateParcelQualifyIf.Bind();
            this.cbvRateShopQualifyIf.Bind();
            this.cbxOrderListQualification.Bind();

            FormulaRepository formulaRepository = new FormulaRepository();
            // This picker shows ERP entities only, with no return type filter. Its entity names
            // come from LoadERPEntitiesForBulkShipping, so the list depends on the licensed ERP.
            this.cbxCompletedTransactionIndentifier.IsDisplayERPOnly = true;
            this.cbxCompletedTransactionIndentifier.FormulaReturnType = null;
            List<string> evlaViaEntities = new List<string>();
            evlaViaEntities.AddRange(this.LoadERPEntitiesForBulkShipping());
            this.cbxCompletedTransactionIndentifier.EvlaViaEntitiesDisplayList = evlaViaEntities;
            this.cbxCompletedTransactionIndentifier.Bind();

            List<Formula> formulaList = formulaRepository.GetFormulas().Where(p => p.FormulaCategoryType == ConsolidationFormulaType.Labor.ToString()).ToList();


            if (formulaList.Any())
            {
                foreach (Formula formula in formulaList)
                {
                    // For example, a formula named Pack gets the description "Formula.Pack".
                    formula.Description = "Formula." + formula.Name;
                }
            }

            // Bulk shipping settings are read from the Syspro branch of Config whatever ERP is
            // licensed, and SaveSettings writes them back to the same branch.
            chkBulkShipping.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.IsBulkShipping;
            this.cbxCompletedTransactionIndentifier.SetSelectedItemFromValue(Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.CompletedTransactionIndentifierField);
            txtLastBulkShipmentID.Text = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.LastBulkShipmentIDProcessed;
            txtNextBulkShipmentID.Text = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess;
            this.cbxPrinterSelection.SetSelectedItemFromValue(Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.PrinterName);
            txtTargetFolder.Text = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.TargetFolder;
            // The handlers only read their check box, so calling them with null sender and
            // arguments syncs the panel state with the value just restored.
            this.chkBulkShipping_Checked(null, null);

            chkRateShop.IsChecked = Config.ERP.OrderOptions.OrderProcessing.RateShop.IsEnabled;
            chkRateShop_Checked(null, null);
            chkParcelCreation.IsChecked = Config.ERP.OrderOptions.OrderProcessing.IsParcelCreation;
            cbvCreateParcelQualifyIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.ParcelCreationQualifyIf);
            this.chkParcelCreation_Checked(null, null);

            this.cbvWeight.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.RateShop.Weight);
            this.cbvDimensions.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.RateShop.Dimension);

            this.cbvResidentialDeliveryIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.RateShop.ResidentialDeliveryIf);

            this.cbvCarrierServicesExclude.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.RateShop.CarrierServiceToExclude);
            this.cbvSelectRateAutomatically.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.RateShop.SelectRateQuoteAuto);
            this.cbvRateShopQualifyIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.RateShop.RateShopQualifyIf);
            // The rate type is restored as combo box text, not as a picker selection.
            this.cmbRateType.Text = Config.ERP.OrderOptions.OrderProcessing.RateShop.RateType;

            chkAutomatedShipping.IsChecked = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled;
            chkAutomatedShipping_Checked(null, null);

            chkFailedAutoShip.IsChecked = Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.IsFailedAutoShip;
            chkFailedAutoShip_Checked(null, null);
            // The interval unit is stored as "Hours", "Mins" or "Secs", the same strings
            // SaveSettings writes. Any other stored value leaves the radio buttons as they were.
            if (Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.Interval == "Hours")
                rbFailedAutoShipIntervalHours.IsChecked = true;
            else if (Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.Interval == "Mins")
                rbFailedAutoShipIntervalMins.IsChecked = true;
            else if (Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.Interval == "Secs")
                rbFailedAutoShipIntervalSecs.IsChecked = true;

            txtFailedAutoShipInterval.Text = Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.IntervalInHrsMins;



            cbxOrderListQualification.SetSelectedItemFromValue(Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.OrderListQualification);

            // Times are stored as the time and AM/PM joined by one space. "9:00 AM" splits into
            // "9:00" and "AM". A value with no space leaves both combo boxes unchanged.
            String[] values1 = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.StartTime.Split(' ');
            if (values1.Length > 1)
            {
                cmbStartTime.Text = values1[0];
                cmbStartTimeAMPM.Text = values1[1];
            }

            String[] values2 = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.EndTime.Split(' ');
            if (values2.Length > 1)
            {
                cmbEndTime.Text = values2[0];
                cmbEndTimeAMPM.Text = values2[1];
            }

            if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval == "Hours")
                rbHours.IsChecked = true;
            else if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval == "Mins")
                rbMins.IsChecked = true;
            else if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval == "Secs")
                rbSec.IsChecked = true;

            txtInterval.Text = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IntervalInHrsMins;
            chkExculdeWeekend.IsChecked = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsExcludeWeekend;

            chkShowStatusWindow.IsChecked = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsShowStatusWindow;

            // The tooltip is refreshed here and again whenever the Shipments At A Time dialog
            // saves a new value.
            SetShipmentsAtATimeToolTip();
        }

        /// <summary>
        /// Describes the concurrency limit on the tooltip. A positive value is an explicit cap, so
        /// 4 shows "up to 4". Zero or a negative value means automatic, and the tooltip shows
        /// AutoShippingManager.AutomaticMaxDegreeOfParallelism for this PC.
        /// </summary>
        private void SetShipmentsAtATimeToolTip()
        {
            int concurrency = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.MaxDegreeOfParallelism;
            if (concurrency > 0)
            {
                imgShipmentsAtATime.ToolTip = $"Shipments At A Time: up to {concurrency}";
                return;
            }

            imgShipmentsAtATime.ToolTip = $"Shipments At A Time: automatic ({AutoShippingManager.AutomaticMaxDegreeOfParallelism} on this PC)";
        }

        /// <summary>
        /// Lists the ERP tables offered for the completed transaction identifier. SYSPRO is matched
        /// by enum name. Syteline is matched by name, and SytelineCloud by description. Syteline
        /// version Nine uses the _mst table names. Any other ERP gets an empty list, which leaves
        /// the picker with no entities.
        /// </summary>
        private List<string> LoadERPEntitiesForBulkShipping()
        {
            List<string> entities = new List<string>();

            if (Config.License.ERPName == Common.Enums.ERPName.SYSPRO.ToString())
            {
                entities.Add("SorMaster");
                entities.Add("SorMasterPlus");
                entities.Add("MdnMaster");
                entities.Add("MdnMasterPlus");
            }
            else if (Config.License.ERPName == Common.Enums.ERPName.Syteline.ToString() || Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.SytelineCloud))
            {
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    entities.Add("co_mst");
                    entities.Add("shipment_mst");
                }
                else
                {
                    entities.Add("co");
                    entities.Add("shipment");
                }
            }

            return entities;
        }

        /// <summary>
        /// Saves the page in a fixed order: shared-mode confirmation, password if configuration
        /// access is not already granted, validation of each enabled feature, the nested auto pick
        /// and ship control, then the Config writes. Any gate that fails returns before Config is
        /// changed. The success message appears only after all writes.
        /// </summary>
        private void SaveSettings()
        {
            // In any mode other than PC the settings are shared, so the user must accept that the
            // change reaches every PC in that mode. The mode name fills both blanks of the
            // message.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Asterisk) != System.Windows.MessageBoxResult.Yes)
                    return;
            }

            // The password window is shown only when the session lacks configuration access.
            // Closing it without success cancels the save.
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pwnd = new PasswordProtectionWindow("CustomerCofig");
                if (!pwnd.ShowDialog().Value)
                    return;
            }

            // Validation runs only for features that are switched on. A switched-off feature still
            // saves whatever its controls hold, without checks.
            if (chkBulkShipping.IsChecked.Value && !this.IsValidate())
            {
                return;
            }

            if (chkAutomatedShipping.IsChecked.Value && !IsAutoShippingValidate())
            {
                return;
            }

            if (chkRateShop.IsChecked.Value && !IsValidateRateShopping())
            {
                return;
            }

            // The nested control saves after every validation has passed and before this page's
            // own values are written.
            autoPickAndShipControl.Save();

            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.IsBulkShipping = chkBulkShipping.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.CompletedTransactionIndentifierField = this.cbxCompletedTransactionIndentifier.GetValueFromSelectedHierarchy();
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.LastBulkShipmentIDProcessed = txtLastBulkShipmentID.Text;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess = txtNextBulkShipmentID.Text;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.PrinterName = this.cbxPrinterSelection.GetValueFromSelectedHierarchy();
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.TargetFolder = txtTargetFolder.Text;

            Config.ERP.OrderOptions.OrderProcessing.IsParcelCreation = chkParcelCreation.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.ParcelCreationQualifyIf = this.cbvCreateParcelQualifyIf.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.OrderProcessing.RateShop.IsEnabled = chkRateShop.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.RateShop.Weight = this.cbvWeight.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.RateShop.Dimension = this.cbvDimensions.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.OrderProcessing.RateShop.ResidentialDeliveryIf = this.cbvResidentialDeliveryIf.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.OrderProcessing.RateShop.CarrierServiceToExclude = this.cbvCarrierServicesExclude.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.RateShop.SelectRateQuoteAuto = this.cbvSelectRateAutomatically.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.RateShop.RateType = this.cmbRateType.Text;
            Config.ERP.OrderOptions.OrderProcessing.RateShop.RateShopQualifyIf = this.cbvRateShopQualifyIf.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled = chkAutomatedShipping.IsChecked.Value;
            // Failed auto-ship settings are written only while the manual shipping box is checked.
            // Otherwise the stored values are left as they were.
            if (chkManualShipping.IsChecked.Value)
            {
                Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.IsFailedAutoShip = chkFailedAutoShip.IsChecked.Value;
                if (rbFailedAutoShipIntervalHours.IsChecked.Value)
                    Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.Interval = "Hours";
                else if (rbFailedAutoShipIntervalMins.IsChecked.Value)
                    Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.Interval = "Mins";
                else if (rbFailedAutoShipIntervalSecs.IsChecked.Value)
                    Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.Interval = "Secs";
                Config.ERP.OrderOptions.SpecialFunctions.ManualShipping.IntervalInHrsMins = txtFailedAutoShipInterval.Text;
            }
            // Records whether automated shipping is on and which PC on which site set it. This
            // record is written on every save, so saving with automated shipping off stores
            // IsEnabled false for this PC. IsAutoShippingValidate on another PC then no longer
            // blocks that PC.
            AutoShippingModel model = new AutoShippingModel() { IsEnabled = chkAutomatedShipping.IsChecked.Value };
            // Only the first customer site of the license is recorded.
            CustomerSite customerSite = Config.License.CustomerSites.FirstOrDefault();
            model.SiteId = customerSite.CustomerSiteId;
            model.PCId = Config.License.CustomerPC.Id;
            model.PCName = Config.License.CustomerPC.PCName;
            string value = Newtonsoft.Json.JsonConvert.SerializeObject(model);
            SettingsHelper.SetFieldValue(EvlaVia.Common.Enums.SLCFieldNames.AutoShipping.ToString(), value);
            
            
            Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.OrderListQualification = this.cbxOrderListQualification.GetValueFromSelectedHierarchy();
            // The space joining time and AM/PM is what the Split in LoadSettings relies on.
            Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.StartTime = cmbStartTime.Text + " " + cmbStartTimeAMPM.Text;
            Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.EndTime = cmbEndTime.Text + " " + cmbEndTimeAMPM.Text;
            // These strings must match the ones LoadSettings compares against.
            if (rbHours.IsChecked.Value)
                Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval = "Hours";
            else if (rbMins.IsChecked.Value)
                Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval = "Mins";
            else if (rbSec.IsChecked.Value)
                Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval = "Secs";
            Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IntervalInHrsMins = txtInterval.Text;
            Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsExcludeWeekend = chkExculdeWeekend.IsChecked.Value;
            Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsShowStatusWindow = chkShowStatusWindow.IsChecked.Value;
            

            EvlaViaMessageBox.Show("Special Functions have saved successfully.");

        }

        /// <summary>
        /// Handles clicks on the host window's save image. In shared modes it asks for confirmation
        /// and a password before calling SaveSettings, which then runs its own confirmation and
        /// access checks.
        /// </summary>
        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Asterisk) != System.Windows.MessageBoxResult.Yes)
                    return;

                PasswordProtectionWindow pwnd = new PasswordProtectionWindow("CustomerCofig");
                if (!pwnd.ShowDialog().Value)
                    return;
            }

            SaveSettings();

        }

        /// <summary>
        /// Removes the save handler added in UserControl_Loaded, so a host window that outlives
        /// this control does not keep calling it.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.img.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(this.Img_MouseDown);
        }

        /// <summary>
        /// Rate shopping needs at least one carrier enabled among UPS, FedEx, USPS and Endicia.
        /// When an auto-select rate formula is chosen, a weight formula is also required. Returns
        /// false after showing the first error found.
        /// </summary>
        private bool IsValidateRateShopping()
        {
            if (!Config.SystemSetup.CarrierOptions.UPS.IsEnabled && !Config.SystemSetup.CarrierOptions.FedEx.IsEnabled && !Config.SystemSetup.CarrierOptions.USPS.IsEnabled && !Config.SystemSetup.CarrierOptions.Endicia.IsEnabled)
            {
                EvlaViaMessageBox.Show("At least one Carrier API (UPS, FedEx or USPS) should be enabled in order to enable Rate Shopping", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }
            if (!string.IsNullOrWhiteSpace(cbvSelectRateAutomatically.GetValueFromSelectedHierarchy()) && string.IsNullOrWhiteSpace(cbvWeight.GetValueFromSelectedHierarchy()))
            {
                EvlaViaMessageBox.Show("Weight dropdown should have a value when Auto-Select Rate Quote has a value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates bulk shipping. The next ID is always required. When a last ID is present, both
        /// must parse as Int32 and the next must be larger: last 100 with next 100 fails, and next
        /// 101 passes. An empty last ID skips the numeric check. The target folder may be empty,
        /// but if it is given it must exist.
        /// </summary>
        private bool IsValidate()
        {
            if (String.IsNullOrWhiteSpace(txtNextBulkShipmentID.Text))
            {
                EvlaViaMessageBox.Show("Please enter Next Bulk ShipmentID", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                txtNextBulkShipmentID.Focus();
                return false;
            }
            else if (!String.IsNullOrWhiteSpace(txtLastBulkShipmentID.Text))
            {
                if (!Int32.TryParse(txtLastBulkShipmentID.Text, out Int32 txtLastInt) || !Int32.TryParse(txtNextBulkShipmentID.Text, out Int32 txtNextInt))
                {
                    EvlaViaMessageBox.Show("Please enter a valid numeric Bulk Shipment ID", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return false;
                }
                if (txtNextInt <= txtLastInt)
                {
                    EvlaViaMessageBox.Show("Next Bulk Shipment ID should be greater than Last Bulk Shipment ID", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    txtNextBulkShipmentID.Focus();
                    return false;
                }
            }
            if (!String.IsNullOrWhiteSpace(txtTargetFolder.Text) && !Directory.Exists(txtTargetFolder.Text))
            {
                EvlaViaMessageBox.Show("Target Folder doesn't exists.", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gates turning on automated shipping. Checks run in this order: a carrier is enabled; the
        /// EvlaViaCentral connection string is set and connects; the FailedAutoShip table exists;
        /// no other PC on the same site holds automated shipping; then the order list
        /// qualification, the start and end times and the interval. The first failure shows a
        /// message and returns false.
        /// </summary>
        private bool IsAutoShippingValidate()
        {
            if (!Config.SystemSetup.CarrierOptions.UPS.IsEnabled && !Config.SystemSetup.CarrierOptions.FedEx.IsEnabled && !Config.SystemSetup.CarrierOptions.USPS.IsEnabled)
            {
                EvlaViaMessageBox.Show("At least one Carrier API (UPS, FedEx or USPS) should be enabled in order to enable Automated shipping", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }

            if (Config.ERP.EvlaViaCentral.GetConnectionString() == string.Empty)
            {
                EvlaViaMessageBox.Show("EvlaViaCentral data source should be set.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }
            if (!Config.ERP.EvlaViaCentral.IsValidConnection())
            {
                EvlaViaMessageBox.Show("EvlaViaCentral data source is invalid", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }
            // The table check runs against the same EvlaViaCentral connection that was just
            // confirmed valid.
            SqlClientHelper hlpSlc = new SqlClientHelper(Config.ERP.EvlaViaCentral.GetADONetConnectionString(false));
            if (!hlpSlc.IsTableExists("FailedAutoShip"))
            {
                EvlaViaMessageBox.Show("You can't ON Automated Shipping because FailedAutoShip table doesn't exist in the EvlaViaCentralDB.", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }

            string isAutomatedShipping = SettingsHelper.GetFieldValue(EvlaVia.Common.Enums.SLCFieldNames.AutoShipping.ToString());
            var customerSite = Config.License.CustomerSites.FirstOrDefault();
            // The ownership check is skipped when nothing is stored or there is no site or PC. A
            // stored record blocks only when it is enabled, is for this site and names a different
            // PC. A record written by this PC never blocks it.
            if (!string.IsNullOrWhiteSpace(isAutomatedShipping) && customerSite != null && Config.License.CustomerPC != null)
            {
                AutoShippingModel model = Newtonsoft.Json.JsonConvert.DeserializeObject<AutoShippingModel>(isAutomatedShipping);
                if (model != null && model.IsEnabled && model.SiteId == customerSite.CustomerSiteId && model.PCId != Config.License.CustomerPC.Id)
                {
                    EvlaViaMessageBox.Show("Automated shipping can't be ON because it is already ON in another PC:" + model.PCName, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return false;
                }

            }
            if (cbxOrderListQualification.GetValueFromSelectedHierarchy().Trim() == string.Empty)
            {
                EvlaViaMessageBox.Show("Please select Order List Qualification", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                cbxOrderListQualification.Focus();
                return false;
            }
            else if (cmbStartTime.Text == "" || cmbStartTimeAMPM.Text == "")
            {
                EvlaViaMessageBox.Show("Please select Start Time", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                cmbStartTime.Focus();
                return false;
            }
            else if (cmbEndTime.Text == "" || cmbEndTimeAMPM.Text == "")
            {
                EvlaViaMessageBox.Show("Please select End Time", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                cmbEndTime.Focus();
                return false;
            }
            // Both times are parsed on today's date, so the window cannot cross midnight. 8:00 AM
            // to 5:00 PM passes, and 5:00 PM to 8:00 AM fails. Equal times pass.
            DateTime startTime = Convert.ToDateTime(DateTime.Today.ToShortDateString() + " " + cmbStartTime.Text + " " + cmbStartTimeAMPM.Text);
            DateTime endTime = Convert.ToDateTime(DateTime.Today.ToShortDateString() + " " + cmbEndTime.Text + " " + cmbEndTimeAMPM.Text);
            if (endTime < startTime)
            {
                EvlaViaMessageBox.Show("End Time cannot be earlier than Start Time", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                cmbEndTime.Focus();
                return false;
            }
            if (txtInterval.Text.Trim().Length == 0)
            {
                EvlaViaMessageBox.Show("Please enter Interval", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                txtInterval.Focus();
                return false;
            }
            // The interval is read as a decimal, so fractional values such as 0.5 are accepted,
            // while 0 and negative values are rejected.
            if (Convert.ToDecimal(txtInterval.Text) <= 0)
            {
                EvlaViaMessageBox.Show("Interval can't be 0 or negative number.", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                txtInterval.Focus();
                return false;
            }

            return true;
        }

        private void imgPathBrowse_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            bool? brs = ofd.ShowDialog();
        }

        /// <summary>
        /// Copies the chosen folder into the target folder box only when the dialog returns OK.
        /// IsValidate checks that the folder exists when saving.
        /// </summary>
        private void imgTargetFolder_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Forms.FolderBrowserDialog fbd = new Forms.FolderBrowserDialog();
            if (fbd.ShowDialog() == Forms.DialogResult.OK)
            {
                txtTargetFolder.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Enables the bulk shipping panel only while its check box is checked. It reads only the
        /// check box, so LoadSettings can call it with null arguments.
        /// </summary>
        private void chkBulkShipping_Checked(object sender, RoutedEventArgs e)
        {
            this.spBulkShipping.IsEnabled = chkBulkShipping.IsChecked.Value;
        }

        /// <summary>
        /// Rejects typed text that Utils.IsIntegerTextAllowed refuses, by marking the input as
        /// handled.
        /// </summary>
        private void TextBoxInteger_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        /// <summary>
        /// Enables the rate shopping panel to match its check box. It reads only the check box, so
        /// null arguments are accepted.
        /// </summary>
        private void chkRateShop_Checked(object sender, RoutedEventArgs e)
        {
            spRateShopping.IsEnabled = chkRateShop.IsChecked.Value;
        }

        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Collapses both shipping panels and disables the concurrency image first. It then shows
        /// the automated panel and enables the image when automated shipping is checked, and
        /// otherwise shows the manual panel. Exactly one of the two panels is visible afterwards.
        /// </summary>
        private void chkAutomatedShipping_Checked(object sender, RoutedEventArgs e)
        {
            spManualShipping.Visibility = System.Windows.Visibility.Collapsed;
            spAutomatedShipping.Visibility = System.Windows.Visibility.Collapsed;
            imgShipmentsAtATime.IsEnabled = false;
            if (chkAutomatedShipping.IsChecked.Value)
            {
                spAutomatedShipping.Visibility = System.Windows.Visibility.Visible;
                spAutomatedShipping.IsEnabled = chkAutomatedShipping.IsChecked.Value;
                imgShipmentsAtATime.IsEnabled = chkAutomatedShipping.IsChecked.Value;
            }
            else
            {
                spManualShipping.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Opens the concurrency dialog with the current value. The change is checked for
        /// permission only after the dialog is confirmed. The new value is written to Config at
        /// once, without the save button or the automated shipping validation, and the tooltip is
        /// then refreshed.
        /// </summary>
        private void imgShipmentsAtATime_MouseUp(object sender, MouseButtonEventArgs e)
        {
            AutoShippingConcurrencyWindow win = new AutoShippingConcurrencyWindow(Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.MaxDegreeOfParallelism);
            win.Owner = Window.GetWindow(this);

            if (!win.ShowDialog().GetValueOrDefault())
                return;

            if (!IsConfigurationChangeAllowed())
                return;

            Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.MaxDegreeOfParallelism = win.MaxDegreeOfParallelism;
            SetShipmentsAtATimeToolTip();


        }

        /// <summary>
        /// Applies the same two gates SaveSettings uses: confirmation in shared modes, and the
        /// password window when configuration access is not already granted. Returns false if the
        /// user declines either one.
        /// </summary>
        private bool IsConfigurationChangeAllowed()
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Asterisk) != System.Windows.MessageBoxResult.Yes)
                    return false;
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pwnd = new PasswordProtectionWindow("CustomerCofig");
                if (!pwnd.ShowDialog().Value)
                    return false;
            }

            return true;

        }

        /// <summary>
        /// Allows only decimal text in the interval box, matching the decimal parse in
        /// IsAutoShippingValidate.
        /// </summary>
        private void txtInterval_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsDecimalTextAllowed(e.Text);
        }

        /// <summary>
        /// Enables the parcel creation qualify-if grid to match its check box. It reads only the
        /// check box, so null arguments are accepted.
        /// </summary>
        private void chkParcelCreation_Checked(object sender, RoutedEventArgs e)
        {
            this.grdParcelCreateQualify.IsEnabled = chkParcelCreation.IsChecked.Value;
        }

        /// <summary>
        /// Enables the failed auto-ship interval panel to match its check box. It reads only the
        /// check box, so null arguments are accepted.
        /// </summary>
        private void chkFailedAutoShip_Checked(object sender, RoutedEventArgs e)
        {
            spFailedAutoShipInterval.IsEnabled = chkFailedAutoShip.IsChecked.Value;
        }
    }
}
