using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.Generic
{
    /// <summary>
    /// Interaction logic for InternationalDocumentsControl.xaml
    /// </summary>
    public partial class InternationalDocumentsControl : UserControl
    {
        private Image img = new Image();
        public InternationalDocumentsControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += InternationDocuments_SaveClick;
            lblPageTitle.Content = "International Documents";
            LoadSettings();
        }

        #region [ Methods ]
        private void LoadSettings()
        {
            cbxGrossWeight.DetailObjectType = cbxScheduleBNumber.DetailObjectType = cbxAdditionalComments.DetailObjectType = cbxProducerCode.DetailObjectType = cbxProducerDocument.DetailObjectType = cbxUnits.DetailObjectType = cbxUOM.DetailObjectType = cbxPreferenceCriterion.DetailObjectType = "OrderDetail";
            cbxScheduleBNumber.FormulaCategoryType = cbxGrossWeight.FormulaCategoryType = cbxAdditionalComments.FormulaCategoryType = cbxProducerCode.FormulaCategoryType = cbxProducerDocument.FormulaCategoryType = cbxUnits.FormulaCategoryType = cbxUOM.FormulaCategoryType = cbxPreferenceCriterion.FormulaCategoryType = ConsolidationFormulaType.Order.ToString();
            cbxProduceNAFTAIf.IsDisplayFormulaOnly = cbxGoodsQualifyForNAFTAIf.IsDisplayFormulaOnly = cbxCurrencyCode.IsDisplayFormulaOnly = true;
            cbxProduceNAFTAIf.FormulaReturnType = cbxGoodsQualifyForNAFTAIf.FormulaReturnType = typeof(bool);
            cbxGrossWeight.FormulaReturnType = cbxUnits.FormulaReturnType = typeof(decimal);
            List<string> termData = new List<string>();
            termData.Add("Unknown");
            termData.Add("CFR - Cost and Freight");
            termData.Add("CIF - Cost, Insurance and Freight");
            termData.Add("CIP - Carriage and Insurance Paid");
            termData.Add("CPT - Carriage Paid To");
            termData.Add("DAF - Deliver at Frontier");
            termData.Add("DAP - Deliver at Place");
            termData.Add("DAT - Deliver at Terminal");
            termData.Add("DDP - Deliver Duty Paid");
            termData.Add("DDU - Deliver Duty Unpaid");
            termData.Add("DEQ - Deliver Ex Quay");
            termData.Add("DES - Deliver Ex Ship");
            termData.Add("EXW - Deliver Ex Works");
            termData.Add("FAS - Free Along Side");
            termData.Add("FCA - Free Carrier");
            termData.Add("FOB - Free On Board");

            cbxTerms.StaticValuesList = termData;
            List<EvlaVia.Configuration.Entities.Currency> lstCurrency = new CurrencyRepository().GetAll();
            var res = new List<string>();
            foreach (EvlaVia.Configuration.Entities.Currency item in lstCurrency)
            {
                res.Add(item.ISOCurrency);
            }

            cbxCurrencyCode.StaticValuesList = res;
            termData = new List<string>();
            termData.Add("Same as Shipper");
            termData.Add("Available to Customs Upon Request");
            termData.Add("Attached Producer List");
            termData.Add("Other");
            cbxProducerDocument.StaticValuesList = termData;
            termData = new List<string>();
            termData.Add("No(1)");
            termData.Add("No(2)");
            termData.Add("No(3)");
            termData.Add("Yes");
            cbxProducerCode.StaticValuesList = termData;
            termData = new List<string>();
            termData.Add("A");
            termData.Add("B");
            termData.Add("C");
            termData.Add("D");
            termData.Add("E");
            termData.Add("F");
            cbxPreferenceCriterion.StaticValuesList = termData;
            termData = new List<string>();
            termData.Add("Carton");
            termData.Add("Case");
            termData.Add("Centimeter");
            termData.Add("Each/Number");
            termData.Add("Foot");
            termData.Add("Kilograms");
            termData.Add("Liter");
            termData.Add("Meter");
            termData.Add("Pallet");
            termData.Add("Pieces");
            termData.Add("Pound");
            termData.Add("Roll");
            cbxUOM.StaticValuesList = termData;
            cbxProduceNAFTAIf.Bind();
            cbxAdditionalComments.Bind();
            cbxGoodsQualifyForNAFTAIf.Bind();
            cbxGrossWeight.Bind();
            cbxScheduleBNumber.Bind();
            cbxTerms.Bind();
            cbxProducerDocument.Bind();
            cbxProducerCode.Bind();
            cbxPreferenceCriterion.Bind();
            cbxUnits.Bind();
            cbxUOM.Bind();
            cbxCurrencyCode.Bind();
            chkCreateCommericalInvoice.IsChecked = Config.Carrier.Generic.International.CommercialInvoice.IsCreateCommercialInvoice;
            chkImporterSameAsShipTo.IsChecked = Config.Carrier.Generic.International.CommercialInvoice.IsImporterSameAsShipTo;
            cbxTerms.SetSelectedItemFromValue(Config.Carrier.Generic.International.CommercialInvoice.TermsOfSale);
            cbxCurrencyCode.SetSelectedItemFromValue(Config.Carrier.Generic.International.CommercialInvoice.CurrencyCode);
            cbxBillDutyToShipper.SetSelectedItemFromValue(Config.Carrier.Generic.International.CommercialInvoice.BillDutyTaxTo);
            cbxGeneralDescOfGoods.SetSelectedItemFromValue(Config.Carrier.Generic.International.CommercialInvoice.DescOfGoods);
            cbxProduceNAFTAIf.SetSelectedItemFromValue(Config.Carrier.Generic.International.NAFTA.ProduceNAFTAIf);
            cbxGoodsQualifyForNAFTAIf.SetSelectedItemFromValue(Config.Carrier.Generic.International.NAFTA.GoodsQualifyForNAFTAIf);
            cbxProducerDocument.SetSelectedItemFromValue(Config.Carrier.Generic.International.NAFTA.ProducerDocument);
            cbxProducerCode.SetSelectedItemFromValue(Config.Carrier.Generic.International.NAFTA.ProducerCode);
            cbxPreferenceCriterion.SetSelectedItemFromValue(Config.Carrier.Generic.International.NAFTA.PreferenceCriterion);
            cbxScheduleBNumber.SetSelectedItemFromValue(Config.Carrier.Generic.International.ScheduleBGoods.ScheduleBNumber);
            cbxGrossWeight.SetSelectedItemFromValue(Config.Carrier.Generic.International.ScheduleBGoods.GrossWeight);
            cbxUnits.SetSelectedItemFromValue(Config.Carrier.Generic.International.ScheduleBGoods.Units);
            cbxUOM.SetSelectedItemFromValue(Config.Carrier.Generic.International.ScheduleBGoods.UOM);
            if (Config.Carrier.Generic.International.ScheduleBGoods.GrossWeightUOM == "Lbs")
                rbGrossWeightUOMLbs.IsChecked = true;
            else if (Config.Carrier.Generic.International.ScheduleBGoods.GrossWeightUOM == "Kgs")
                rbGrossWeightUOMKgs.IsChecked = true;
            cbxAdditionalComments.SetSelectedItemFromValue(Config.Carrier.Generic.International.EEIHeader.AdditionalComments);
            cmbFilingMethod.Text = Config.Carrier.Generic.International.EEIHeader.FillingMethod;
            cmbPartiesToTransaction.Text = Config.Carrier.Generic.International.EEIHeader.PartiesToTransaction;
            chkRoutedTransaction.IsChecked = Config.Carrier.Generic.International.EEIHeader.IsRoutedTransaction;
            cbxUltimateConsigneeType.Text = Config.Carrier.Generic.International.EEIHeader.UltimateConsigneeType;
            chkConsigneeSameAsShipTo.IsChecked = Config.Carrier.Generic.International.EEIHeader.IsConsigneeSameAsShipTo;
        }

        private void SaveSettings()
        {
            Config.Carrier.Generic.International.CommercialInvoice.IsCreateCommercialInvoice = chkCreateCommericalInvoice.IsChecked.Value;
            Config.Carrier.Generic.International.CommercialInvoice.IsImporterSameAsShipTo = chkImporterSameAsShipTo.IsChecked.Value;
            Config.Carrier.Generic.International.CommercialInvoice.TermsOfSale = cbxTerms.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.CommercialInvoice.CurrencyCode = cbxCurrencyCode.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.CommercialInvoice.BillDutyTaxTo = cbxBillDutyToShipper.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.CommercialInvoice.DescOfGoods = cbxGeneralDescOfGoods.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.NAFTA.ProduceNAFTAIf = cbxProduceNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.NAFTA.GoodsQualifyForNAFTAIf = cbxGoodsQualifyForNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.NAFTA.ProducerDocument = cbxProducerDocument.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.NAFTA.ProducerCode = cbxProducerCode.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.NAFTA.PreferenceCriterion = cbxPreferenceCriterion.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.ScheduleBGoods.ScheduleBNumber = cbxScheduleBNumber.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.ScheduleBGoods.GrossWeight = cbxGrossWeight.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.ScheduleBGoods.Units = cbxUnits.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.ScheduleBGoods.UOM = cbxUOM.GetValueFromSelectedHierarchy();
            if (rbGrossWeightUOMLbs.IsChecked.Value)
                Config.Carrier.Generic.International.ScheduleBGoods.GrossWeightUOM = "Lbs";
            else
                Config.Carrier.Generic.International.ScheduleBGoods.GrossWeightUOM = "Kgs";

            Config.Carrier.Generic.International.EEIHeader.AdditionalComments = cbxAdditionalComments.GetValueFromSelectedHierarchy();
            Config.Carrier.Generic.International.EEIHeader.FillingMethod = cmbFilingMethod.Text;
            Config.Carrier.Generic.International.EEIHeader.PartiesToTransaction = cmbPartiesToTransaction.Text;
            Config.Carrier.Generic.International.EEIHeader.IsRoutedTransaction = chkRoutedTransaction.IsChecked.Value;
            Config.Carrier.Generic.International.EEIHeader.UltimateConsigneeType = cbxUltimateConsigneeType.Text;
            Config.Carrier.Generic.International.EEIHeader.IsConsigneeSameAsShipTo = chkConsigneeSameAsShipTo.IsChecked.Value;
            EvlaViaMessageBox.Show("International Documents has been successfully saved.");
        }
        #endregion

        #region [ Events ]
        private void InternationDocuments_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    return;
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                    return;
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= InternationDocuments_SaveClick;
        }
        #endregion
    }
}
