using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.Purolator.PurolatorC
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
            var mainWindow = Window.GetWindow(this);

            Label lblTitle = mainWindow.FindName("lblPageTitle") as Label;
            img = mainWindow.FindName("btnSave") as Image;

            img.Visibility = Visibility.Visible;
            img.MouseDown += new MouseButtonEventHandler(InternationDocuments_SaveClick);

            lblTitle.Content = "International Documents";

            LoadSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= new MouseButtonEventHandler(InternationDocuments_SaveClick);
        }

        private void InternationDocuments_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                    return;
            }

            SaveSettings();
        }
        private void LoadSettings()
        {
            cbxProduceNAFTAIf.IsDisplayFormulaOnly = cbxGoodsQualifyForNAFTAIf.IsDisplayFormulaOnly = cbxCurrencyCode.IsDisplayFormulaOnly = true;
            
            cbxGrossWeight.DetailObjectType = cbxScheduleBNumber.DetailObjectType = cbxGeneralDescOfGoods.DetailObjectType = cbxAdditionalComments.DetailObjectType = cbxProducerCode.DetailObjectType = cbxProducerDocument.DetailObjectType = cbxUnits.DetailObjectType = cbxUOM.DetailObjectType = cbxPreferenceCriterion.DetailObjectType = "OrderDetail";
            cbxGrossWeight.FormulaCategoryType = cbxScheduleBNumber.FormulaCategoryType = cbxGeneralDescOfGoods.FormulaCategoryType = cbxAdditionalComments.FormulaCategoryType = cbxProducerCode.FormulaCategoryType = cbxProducerDocument.FormulaCategoryType = cbxUnits.FormulaCategoryType = cbxUOM.FormulaCategoryType = cbxPreferenceCriterion.FormulaCategoryType = ConsolidationFormulaType.PackageCustomsValue.ToString();

            cbxProduceNAFTAIf.FormulaReturnType = cbxGoodsQualifyForNAFTAIf.FormulaReturnType = typeof(bool);
            cbxGrossWeight.FormulaReturnType = cbxUnits.FormulaReturnType = typeof(decimal);

            List<string> dataSource = new List<string>();
            dataSource.Add("Unknown");
            dataSource.Add("CFR - Cost and Freight");
            dataSource.Add("CIF - Cost, Insurance and Freight");
            dataSource.Add("CIP - Carriage and Insurance Paid");
            dataSource.Add("CPT - Carriage Paid To");
            dataSource.Add("DAF - Deliver at Frontier");
            dataSource.Add("DAP - Deliver at Place");
            dataSource.Add("DAT - Deliver at Terminal");
            dataSource.Add("DDP - Deliver Duty Paid");
            dataSource.Add("DDU - Deliver Duty Unpaid");
            dataSource.Add("DEQ - Deliver Ex Quay");
            dataSource.Add("DES - Deliver Ex Ship");
            dataSource.Add("EXW - Deliver Ex Works");
            dataSource.Add("FAS - Free Along Side");
            dataSource.Add("FCA - Free Carrier");
            dataSource.Add("FOB - Free On Board");
            cbxTerms.StaticValuesList = dataSource;

            var currencyRepository = new CurrencyRepository();
            var currencyList = currencyRepository.GetAll();
            dataSource = new List<string>();
            foreach (Currency item in currencyList)
            {
                dataSource.Add(item.ISOCurrency);
            }
            cbxCurrencyCode.StaticValuesList = dataSource;

            dataSource = new List<string>();
            dataSource.Add("Y");
            dataSource.Add("N");
            cbxProducerDocument.StaticValuesList = dataSource;

            dataSource = new List<string>();
            dataSource.Add("No(1)");
            dataSource.Add("No(2)");
            dataSource.Add("No(3)");
            dataSource.Add("Yes");
            cbxProducerCode.StaticValuesList = dataSource;

            dataSource = new List<string>();
            dataSource.Add("A");
            dataSource.Add("B");
            dataSource.Add("C");
            dataSource.Add("D");
            dataSource.Add("E");
            dataSource.Add("F");
            cbxPreferenceCriterion.StaticValuesList = dataSource;

            dataSource = new List<string>();
            dataSource.Add("Permanent");
            dataSource.Add("Temporary");
            dataSource.Add("Repair");
            cbxExportReason.StaticValuesList = dataSource;

            dataSource = new List<string>();
            dataSource.Add("Receiver");
            dataSource.Add("Shipper");
            dataSource.Add("Importer");
            cbxBillDutyToShipper.StaticValuesList = dataSource;

            cbxProduceNAFTAIf.Bind();
            cbxGeneralDescOfGoods.Bind();
            cbxAdditionalComments.Bind();
            cbxGoodsQualifyForNAFTAIf.Bind();
            cbxGrossWeight.Bind();
            cbxScheduleBNumber.Bind();
            cbxCurrencyCode.Bind();
            cbxExportReason.Bind();
            cbxBillDutyToShipper.Bind();
            cbxTerms.Bind();
            cbxProducerDocument.Bind();
            cbxProducerCode.Bind();
            cbxPreferenceCriterion.Bind();
            cbxUnits.Bind();
            cbxUOM.Bind();


            chkCreateCommericalInvoice.IsChecked = Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice;
            chkImporterSameAsShipTo.IsChecked = Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.IsImporterSameAsShipTo;

            cbxTerms.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.TermsOfSale);
            cbxCurrencyCode.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.CurrencyCode);
            cbxExportReason.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.ExportReason);
            cbxBillDutyToShipper.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.BillDutyTaxTo);
            

            cbxGeneralDescOfGoods.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.General.DescOfGoods);
            cbxAdditionalComments.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.General.AdditionalComments);

            cbxProduceNAFTAIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.ProduceNAFTAIf);
            cbxGoodsQualifyForNAFTAIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf);
            cbxProducerDocument.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.ProducerDocument);
            cbxProducerCode.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.ProducerCode);
            cbxPreferenceCriterion.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.PreferenceCriterion);

            cbxScheduleBNumber.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.ScheduleBNumber);
            cbxGrossWeight.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.GrossWeight);
            cbxUnits.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.Units);
            cbxUOM.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.UOM);

            if (Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.GrossWeightUOM == "Lbs")
                rbGrossWeightUOMLbs.IsChecked = true;
            else if (Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.GrossWeightUOM == "Kgs")
                rbGrossWeightUOMKgs.IsChecked = true;
        }

        void SaveSettings()
        {
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice = chkCreateCommericalInvoice.IsChecked.Value;
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.IsImporterSameAsShipTo = chkImporterSameAsShipTo.IsChecked.Value;

            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.TermsOfSale = cbxTerms.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.CurrencyCode = cbxCurrencyCode.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.ExportReason = cbxExportReason.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.CommercialInvoice.BillDutyTaxTo = cbxBillDutyToShipper.GetValueFromSelectedHierarchy();
            

            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.General.DescOfGoods = cbxGeneralDescOfGoods.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.General.AdditionalComments = cbxAdditionalComments.GetValueFromSelectedHierarchy();

            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.ProduceNAFTAIf = cbxProduceNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf = cbxGoodsQualifyForNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.ProducerDocument = cbxProducerDocument.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.ProducerCode = cbxProducerCode.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.NAFTA.PreferenceCriterion = cbxPreferenceCriterion.GetValueFromSelectedHierarchy();

            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.ScheduleBNumber = cbxScheduleBNumber.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.GrossWeight = cbxGrossWeight.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.Units = cbxUnits.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.UOM = cbxUOM.GetValueFromSelectedHierarchy();

            if (rbGrossWeightUOMLbs.IsChecked.Value)
                Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.GrossWeightUOM = "Lbs";
            else
                Config.Carrier.Purolator.PurolatorC.InternationalDocuments.EEIGoods.GrossWeightUOM = "Kgs";

            EvlaViaMessageBox.Show("International Documents have been saved successfully.");
        }
    }
}
