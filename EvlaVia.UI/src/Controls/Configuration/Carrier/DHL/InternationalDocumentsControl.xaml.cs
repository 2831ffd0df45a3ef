using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Image = System.Windows.Controls.Image;

namespace EvlaVia.UI.Controls.Configuration.Carrier.DHL
{
    /// <summary>
    /// Interaction logic for InternationalDocumentsControl.xaml
    /// </summary>
    public partial class InternationalDocumentsControl : UserControl
    {
        Image img = new Image();
        public InternationalDocumentsControl()
        {
            InitializeComponent();
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window win = Window.GetWindow(this);
            Label lblPageTitle = win.FindName("lblPageTitle") as Label;
            img = win.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += InternationDocuments_SaveClick;

            lblPageTitle.Content = "International Documents";

            CurrencyRepository c = new CurrencyRepository();
            cmbCurrencyCode.ItemsSource = c.GetAll(); cmbCurrencyCode.DisplayMemberPath = "ISOCurrency";

            LoadSettings();
        }
        void LoadSettings()
        {
            cbxGrossWeight.DetailObjectType = cbxPartUOM.DetailObjectType = cbxScheduleBNumber.DetailObjectType = "OrderDetail";
            cbxGrossWeight.FormulaCategoryType = cbxPartUOM.FormulaCategoryType = cbxScheduleBNumber.FormulaCategoryType =
                ConsolidationFormulaType.ExpressionLine.ToString();
            cbxProduceNAFTAIf.IsDisplayFormulaOnly = cbxGoodsQualifyForNAFTAIf.IsDisplayFormulaOnly = true;
            cbxProduceNAFTAIf.FormulaReturnType = cbxGoodsQualifyForNAFTAIf.FormulaReturnType = typeof(bool);
            cbxGrossWeight.FormulaReturnType = typeof(decimal);
            cbxProduceNAFTAIf.Bind();
            cbxGoodsQualifyForNAFTAIf.Bind();
            cbxGrossWeight.Bind();
            cbxScheduleBNumber.Bind();
            cbxPartUOM.Bind();

            cmbExportReason.Text = Config.Carrier.DHL.InternationalDocuments.General.ExportReason;

            chkSameAsConsignee.IsChecked = Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.IsImporterSameAsShipTo;
            if (Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice == true)
                rbCommercial.IsChecked = true;
            else
                rbProforma.IsChecked = true;
            cmbTerms.Text = Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.TermsOfSale;
            cmbCurrencyCode.Text = "USD";
            cmbCurrencyCode.IsEnabled = false;
            cbxBillDutyToShipper.SetSelectedItemFromValue(Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.BillDutyTaxId);

            cbxPartUOM.SetSelectedItemFromValue(Config.Carrier.DHL.InternationalDocuments.EEIGoods.PartUom);

            cbxProduceNAFTAIf.SetSelectedItemFromValue(Config.Carrier.DHL.InternationalDocuments.NAFTA.ProduceNAFTAIf);
            cbxGoodsQualifyForNAFTAIf.SetSelectedItemFromValue(Config.Carrier.DHL.InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf);
            cbxPreferenceCriterion.Text = Config.Carrier.DHL.InternationalDocuments.NAFTA.PreferenceCriterion;
            cbxNetCost.Text = Config.Carrier.DHL.InternationalDocuments.NAFTA.NetCost;

            cbxScheduleBNumber.SetSelectedItemFromValue(Config.Carrier.DHL.InternationalDocuments.EEIGoods.ScheduleBNumber);
            cbxGrossWeight.SetSelectedItemFromValue(Config.Carrier.DHL.InternationalDocuments.EEIGoods.GrossWeight);
        }
        void SaveSettings()
        {
            Config.Carrier.DHL.InternationalDocuments.General.ExportReason = cmbExportReason.Text;

            Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.IsImporterSameAsShipTo = chkSameAsConsignee.IsChecked.Value;
            if (rbCommercial.IsChecked.Value == true)
                Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice = true;
            else
                Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice = false;
            Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.TermsOfSale = cmbTerms.Text;
            Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.CurrencyCode = cmbCurrencyCode.Text;
            Config.Carrier.DHL.InternationalDocuments.CommercialInvoice.BillDutyTaxId = cbxBillDutyToShipper.GetValueFromSelectedHierarchy();

            Config.Carrier.DHL.InternationalDocuments.EEIGoods.PartUom = cbxPartUOM.GetValueFromSelectedHierarchy();

            Config.Carrier.DHL.InternationalDocuments.NAFTA.ProduceNAFTAIf = cbxProduceNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.DHL.InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf = cbxGoodsQualifyForNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.DHL.InternationalDocuments.NAFTA.PreferenceCriterion = cbxPreferenceCriterion.Text;
            Config.Carrier.DHL.InternationalDocuments.NAFTA.NetCost = cbxNetCost.Text;

            Config.Carrier.DHL.InternationalDocuments.EEIGoods.ScheduleBNumber = cbxScheduleBNumber.GetValueFromSelectedHierarchy();
            Config.Carrier.DHL.InternationalDocuments.EEIGoods.GrossWeight = cbxGrossWeight.GetValueFromSelectedHierarchy();

            EvlaViaMessageBox.Show("International Documents has been successfully saved.");
        }
        private void InternationDocuments_SaveClick(object sender, MouseButtonEventArgs e)
        {
            //popup a message box 
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() && 
                EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." +
                                        System.Environment.NewLine +
                                        System.Environment.NewLine + "Do you want to continue?"
                                        , "Confirm Changes", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) != System.Windows.MessageBoxResult.Yes)
                return;
            //check access 
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow win = new PasswordProtectionWindow("CustomerCofig");
                if (!win.ShowDialog().Value)
                    return;
            }
            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= InternationDocuments_SaveClick;
        }
    }
}
