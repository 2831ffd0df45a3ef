/*
 * Shows the international shipping settings and writes them back into the shared configuration.
 * The settings cover setup flags, a USMCA certifier, a broker address, goods-detail field mappings
 * and a goods consolidation formula. On load the control takes over the host window's title label
 * and save image, fills the consolidation formula list, then copies the configuration into the
 * controls. Saving goes through the save image's MouseDown handler, which can ask for confirmation
 * and a password before SaveSettings runs. Closing the printer resource mapping dialog with a true
 * result reloads every setting from configuration.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.International;
using EvlaVia.Configuration.ERP.International.GoodsDetail;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Configuration.SystemSetup;
using EvlaVia.UI.Controls.Shared;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Configuration.Models;
using EvlaVia.UI.Windows;
using static EvlaVia.Configuration.Config;
using EvlaVia.WPF.UserControls;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for InternationalConfigControl.xaml
    /// </summary>
    public partial class InternationalConfigControl : UserControl
    {
        /// <summary>
        /// These properties read through to Config on every access, so LoadSettings and
        /// SaveSettings read and assign the objects Config exposes at that moment.
        /// </summary>
        private static InternationalSetupConfig InternationalSetup => EvlaVia.Configuration.Config.ERP.International.InternationalSetup;
        private static USMCACertifierConfig USMCACertifier => EvlaVia.Configuration.Config.ERP.International.USMCACertifier;
        private static BrokerAddressConfig BrokerAddress => EvlaVia.Configuration.Config.ERP.International.BrokerAddress;
        private static GoodsDetailConfig GoodsDetail => EvlaVia.Configuration.Config.ERP.International.GoodsDetail;
        private static EvlaVia.Common.Models.Licensing.CustomerPC CustomerPC => EvlaVia.Configuration.Config.License.CustomerPC;
        /// <summary>
        /// Starts as a new Image and is replaced in UserControl_Loaded by the host's btnSave image;
        /// UserControl_Unloaded detaches the save handler from whatever image it holds then.
        /// </summary>
        private Image img = new Image();
        private EvlaViaResourceRepository evlaViaResourceRepository = new EvlaViaResourceRepository();
        public InternationalConfigControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The host window must contain a Label named lblPageTitle and an Image named btnSave,
            // because the as casts yield null otherwise and the following member accesses would
            // throw.
            Window parentWindow = Window.GetWindow(this);
            Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            // Every Loaded event subscribes again, and the matching removal in
            // UserControl_Unloaded keeps a reloaded control from running the save twice.
            img.MouseDown += new MouseButtonEventHandler(InternationConfig_SaveClick);
            lblPageTitle.Content = "International Configuration";

            // Formulas are loaded before LoadSettings so that setting SelectedValue there can
            // match an item already in ItemsSource.
            LoadGoodsConsolidationFormulas();
            LoadSettings();
        }

        private void LoadGoodsConsolidationFormulas()
        {
            var formulaModels = new FormulaRepository().GetByCategoryName(ConsolidationFormulaType.GoodsConsolidation.ToString(), "");

            foreach (FormulaModel model in formulaModels)
            {
                // SelectedValuePath is Description, so a formula named X is stored and matched as
                // "Formula.X", not as its bare name.
                model.Description = "Formula." + model.Name;
            }

            // The blank first entry lets the user choose no formula; selecting it saves an empty
            // string, and LoadSettings then skips selection for that empty value.
            formulaModels.Insert(0, new FormulaModel() { Name = "", Description = "" });
            cmbGoodsConsolidationCriteria.ItemsSource = formulaModels;
            cmbGoodsConsolidationCriteria.DisplayMemberPath = "Name";
            cmbGoodsConsolidationCriteria.SelectedValuePath = "Description";
        }

        /// <summary>
        /// Called on load and again after the resource mapping dialog succeeds, each time
        /// overwriting every control with the current configuration values, including edits that
        /// have not been saved.
        /// </summary>
        private void LoadSettings()
        {
            // 1. Goods detail > COO binding
            cbxPartNumber.DetailObjectType = cbxPartsDescription.DetailObjectType = cbxPartUnitPrice.DetailObjectType = cbxPartUOM.DetailObjectType = cbxDefaultTariffCode.DetailObjectType = cbxCOO.DetailObjectType = cbxQty.DetailObjectType = "OrderDetail";
            // All seven goods-detail boxes share the OrderDetail detail type and the ERPMapping
            // formula category, and both are set before any Bind call.
            cbxPartNumber.FormulaCategoryType = cbxPartsDescription.FormulaCategoryType = cbxPartUnitPrice.FormulaCategoryType = cbxPartUOM.FormulaCategoryType = cbxDefaultTariffCode.FormulaCategoryType = cbxCOO.FormulaCategoryType = cbxQty.FormulaCategoryType = ConsolidationFormulaType.ERPMapping.ToString();
            // Only the unit price box gets a return type, and it is set before its own Bind.
            cbxPartUnitPrice.FormulaReturnType = typeof(decimal);
            cbxPartUnitPrice.Bind();
            cbxPartNumber.Bind();
            cbxPartsDescription.Bind();
            cbxPartUOM.Bind();
            cbxDefaultTariffCode.Bind();
            cbxCOO.Bind();
            cbxQty.Bind();

            // 3. International

            chkIncludeZeroPriceItem.IsChecked = InternationalSetup.IsIncludeZeroPriceItems;
            chkIncludeKitComponents.IsChecked = InternationalSetup.IsIncludeKitComponents;
            chkShowIntGoodsEditorForAllCarriers.IsChecked = InternationalSetup.IsShowIntGoodsEditorForAllCarrier;

            chkEnableEvlaViaSED.IsChecked = InternationalSetup.IsEnableEvlaViaSED;
            chkEnableEvlaViaCommercialInvoice.IsChecked = InternationalSetup.IsEnableEvlaViaCommercialInvoice;
            chkEnableEvlaViaNafta.IsChecked = InternationalSetup.IsEnableEvlaViaNafta;

            // The field name string must match the one passed to OpenResourceMappingWindow in both
            // printer handlers. When no mapping exists, the panel visibility is left unchanged.
            var config = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("InternaltionalDocPrinter");
            if (config != null)
            {
                imgAddInternationalDocPrinter.Visibility = Visibility.Collapsed;
                spInternationalDoc.Visibility = Visibility.Visible;
                txtResourceValue.Text = config.ResourceValue;
                txtResourceValue.ToolTip = config.ResourceValue;
                // imgInternationalDocEdit_MouseDown reads this Id back from the Tag to edit the
                // existing mapping.
                imgInternationalDocEdit.Tag = config.Id;
            }

            // Matches the copies panel to the checkbox state, as the Checked and Unchecked
            // handlers do later.
            if (chkEnableEvlaViaCommercialInvoice.IsChecked.Value)
                spCopies.IsEnabled = true;
            else
                spCopies.IsEnabled = false;

            cbxTaxId.SetSelectedItemFromValue(InternationalSetup.TaxId);
            // The number is shown as text. SaveSettings converts it back with Convert.ToInt16, so
            // the text must be a whole number within Int16 range, for example "2" becomes 2.
            cmbCopiesEvlaViaCommericalInvoice.Text = InternationalSetup.TotalCopiesOfEvlaViaCommercialInvoice.ToString();

            cbxUSMCAName.SetSelectedItemFromValue(USMCACertifier.Name);
            cbxUSMCAAddress.SetSelectedItemFromValue(USMCACertifier.Address);
            cbxUSMCACity.SetSelectedItemFromValue(USMCACertifier.City);
            cbxUSMCAState.SetSelectedItemFromValue(USMCACertifier.State);
            cbxUSMCAPostalCode.SetSelectedItemFromValue(USMCACertifier.PostalCode);
            cbxUSMCAEmail.SetSelectedItemFromValue(USMCACertifier.Email);
            cbxUSMCATaxId.SetSelectedItemFromValue(USMCACertifier.TaxId);

            cbxAddress.SetSelectedItemFromValue(BrokerAddress.Address);
            cbxCity.SetSelectedItemFromValue(BrokerAddress.City);
            cbxState.SetSelectedItemFromValue(BrokerAddress.State);
            cbxPostalCode.SetSelectedItemFromValue(BrokerAddress.PostalCode);
            cbxCountry.SetSelectedItemFromValue(BrokerAddress.Country);

            cbxPartNumber.SetSelectedItemFromValue(GoodsDetail.PartNumber);
            cbxPartsDescription.SetSelectedItemFromValue(GoodsDetail.PartsDescription);
            cbxQty.SetSelectedItemFromValue(GoodsDetail.Qty);
            cbxPartUnitPrice.SetSelectedItemFromValue(GoodsDetail.PartUnitPrice);
            cbxPartUOM.SetSelectedItemFromValue(GoodsDetail.PartUOM);
            cbxDefaultTariffCode.SetSelectedItemFromValue(GoodsDetail.DefaultTariffCode);
            cbxCOO.SetSelectedItemFromValue(GoodsDetail.COO);

            // A blank stored criterion leaves the combo box selection as it is.
            if (!string.IsNullOrWhiteSpace(GoodsDetail.GoodsConsolidationCriteria))
            {
                cmbGoodsConsolidationCriteria.SelectedValue = GoodsDetail.GoodsConsolidationCriteria;
            }
        }

        /// <summary>
        /// Writes each control's current value onto the shared config objects, reading the
        /// checkboxes through IsChecked.Value, and reports success once all assignments are done.
        /// </summary>
        private void SaveSettings()
        {
            // 3. International
            InternationalSetup.IsIncludeZeroPriceItems = chkIncludeZeroPriceItem.IsChecked.Value;
            InternationalSetup.IsIncludeKitComponents = chkIncludeKitComponents.IsChecked.Value;
            InternationalSetup.IsShowIntGoodsEditorForAllCarrier = chkShowIntGoodsEditorForAllCarriers.IsChecked.Value;
            InternationalSetup.TaxId = cbxTaxId.GetValueFromSelectedHierarchy();
            // Convert.ToInt16 throws on empty or non-numeric text, so an entry such as "" or "two"
            // stops the save before the later assignments run.
            InternationalSetup.TotalCopiesOfEvlaViaCommercialInvoice = Convert.ToInt16(cmbCopiesEvlaViaCommericalInvoice.Text);
            InternationalSetup.IsEnableEvlaViaSED = chkEnableEvlaViaSED.IsChecked.Value;
            InternationalSetup.IsEnableEvlaViaCommercialInvoice = chkEnableEvlaViaCommercialInvoice.IsChecked.Value;
            InternationalSetup.IsEnableEvlaViaNafta = chkEnableEvlaViaNafta.IsChecked.Value;

            USMCACertifier.Name = cbxUSMCAName.GetValueFromSelectedHierarchy();
            USMCACertifier.Address = cbxUSMCAAddress.GetValueFromSelectedHierarchy();
            USMCACertifier.City = cbxUSMCACity.GetValueFromSelectedHierarchy();
            USMCACertifier.State = cbxUSMCAState.GetValueFromSelectedHierarchy();
            USMCACertifier.PostalCode = cbxUSMCAPostalCode.GetValueFromSelectedHierarchy();
            USMCACertifier.Email = cbxUSMCAEmail.GetValueFromSelectedHierarchy();
            USMCACertifier.TaxId = cbxUSMCATaxId.GetValueFromSelectedHierarchy();

            BrokerAddress.Address = cbxAddress.GetValueFromSelectedHierarchy();
            BrokerAddress.City = cbxCity.GetValueFromSelectedHierarchy();
            BrokerAddress.State = cbxState.GetValueFromSelectedHierarchy();
            BrokerAddress.PostalCode = cbxPostalCode.GetValueFromSelectedHierarchy();
            BrokerAddress.Country = cbxCountry.GetValueFromSelectedHierarchy();

            GoodsDetail.PartNumber = cbxPartNumber.GetValueFromSelectedHierarchy();
            GoodsDetail.PartsDescription = cbxPartsDescription.GetValueFromSelectedHierarchy();
            GoodsDetail.Qty = cbxQty.GetValueFromSelectedHierarchy();
            GoodsDetail.PartUnitPrice = cbxPartUnitPrice.GetValueFromSelectedHierarchy();
            GoodsDetail.PartUOM = cbxPartUOM.GetValueFromSelectedHierarchy();
            GoodsDetail.DefaultTariffCode = cbxDefaultTariffCode.GetValueFromSelectedHierarchy();
            GoodsDetail.COO = cbxCOO.GetValueFromSelectedHierarchy();
            
            // With nothing selected the previously stored criterion is kept, while the blank first
            // entry overwrites it with an empty string.
            if (cmbGoodsConsolidationCriteria.SelectedValue != null)
            {
                GoodsDetail.GoodsConsolidationCriteria = cmbGoodsConsolidationCriteria.SelectedValue.ToString();
            }

            EvlaViaMessageBox.Show("International Configuration" + " " + "has saved successfully.");
        }

        /// <summary>
        /// Runs the confirmation first and the password check second, and returns without saving
        /// when either is declined.
        /// </summary>
        private void InternationConfig_SaveClick(object sender, MouseButtonEventArgs e)
        {
            // Any config mode other than the PC value means the change is shared, so the user must
            // confirm. Every answer except Yes cancels the save.
            if (CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                MessageBoxResult _continue = EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + CustomerPC.ConfigMode + " Mode within this " + CustomerPC.ConfigMode + "."
                      + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (_continue != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            // When IsConfigurationAccess is false, the password dialog must return true before
            // saving.
            if (!IsConfigurationAccess)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                var result = passwordProtectionWindow.ShowDialog();
                if (!result.Value)
                {
                    return;
                }
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= new MouseButtonEventHandler(InternationConfig_SaveClick);
        }

        /// <summary>
        /// Handles both states by reading IsChecked. The opacity is reset to 1 first, so it drops
        /// to 0.3 only while the box is unchecked.
        /// </summary>
        private void ChkShowIntGoodsEditorForAllCarriers_Checked(object sender, RoutedEventArgs e)
        {
            imgAdditionalFields.IsEnabled = chkShowIntGoodsEditorForAllCarriers.IsChecked.Value;
            imgAdditionalFields.Opacity = 1;
            if (!chkShowIntGoodsEditorForAllCarriers.IsChecked.Value)
            {
                imgAdditionalFields.Opacity = 0.3;
            }
        }

        private void ImgAdditionalFields_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Opened modally and owned by the host window, like the broker dialog below.
            Window parentWindow = Window.GetWindow(this);
            AdditionalFieldsWindow additionalFieldsWindow = new AdditionalFieldsWindow();
            additionalFieldsWindow.Owner = parentWindow;
            additionalFieldsWindow.ShowDialog();
        }

        private void imgBAdditionalAddress_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            BrokerAdditionalFieldsWindow additionalFieldsWindow = new BrokerAdditionalFieldsWindow();
            additionalFieldsWindow.Owner = parentWindow;
            additionalFieldsWindow.ShowDialog();
        }

        /// <summary>
        /// The copies panel is enabled only while the commercial invoice option is checked.
        /// </summary>
        private void chkEnableEvlaViaCommercialInvoice_Checked(object sender, RoutedEventArgs e)
        {
            spCopies.IsEnabled = true;
        }

        private void chkEnableEvlaViaCommercialInvoice_Unchecked(object sender, RoutedEventArgs e)
        {
            spCopies.IsEnabled = false;
        }

        /// <summary>
        /// Shows the mapping dialog modally, and only a true result triggers LoadSettings to
        /// refresh the printer panel.
        /// </summary>
        private void OpenResourceMappingWindow(int resourceId, string resourceType, string configFieldName)
        {
            Window parentWindow = Window.GetWindow(this);
            ResourceMappingWindow resourceMappingWindow = new ResourceMappingWindow(resourceId, resourceType, configFieldName);
            resourceMappingWindow.Owner = parentWindow;
            if (resourceMappingWindow.ShowDialog().Value)
            {
                LoadSettings();
            }
        }

        private void imgAddInternationalDocPrinter_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Reached while no printer mapping exists, because the add image is collapsed once one
            // is found. It passes 0 as the resource id.
            OpenResourceMappingWindow(0, "Printer", "InternaltionalDocPrinter");
        }

        private void imgInternationalDocEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The Tag holds the mapping Id set in LoadSettings, and Convert.ToInt32 turns a null
            // Tag into 0.
            var resourceId = Convert.ToInt32(imgInternationalDocEdit.Tag);
            OpenResourceMappingWindow(resourceId, "Printer", "InternaltionalDocPrinter");
        }
    }
}
