using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.LTL
{
    public partial class InternationalDocumentsControl : UserControl
    {
        Image img = new Image();
        public InternationalDocumentsControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += InternationDocuments_SaveClick;
            lblPageTitle.Content = "International Documents";
            LoadSettings();
        }

        private void LoadSettings()
        {
            string detailTypeOrderDetail = "OrderDetail";

            cbxPreferenceCriterion.DetailObjectType = detailTypeOrderDetail;
            cbxUOM.DetailObjectType = detailTypeOrderDetail;
            cbxUnits.DetailObjectType = detailTypeOrderDetail;
            cbxProducerDocument.DetailObjectType = detailTypeOrderDetail;
            cbxProducerCode.DetailObjectType = detailTypeOrderDetail;
            cbxAdditionalComments.DetailObjectType = detailTypeOrderDetail;
            cbxScheduleBNumber.DetailObjectType = detailTypeOrderDetail;
            cbxGrossWeight.DetailObjectType = detailTypeOrderDetail;

            ConsolidationFormulaType formulaType = ConsolidationFormulaType.Boolean;
            cbxPreferenceCriterion.FormulaCategoryType = formulaType.ToString();
            cbxUOM.FormulaCategoryType = formulaType.ToString();
            cbxUnits.FormulaCategoryType = formulaType.ToString();
            cbxProducerDocument.FormulaCategoryType = formulaType.ToString();
            cbxProducerCode.FormulaCategoryType = formulaType.ToString();
            cbxAdditionalComments.FormulaCategoryType = formulaType.ToString();
            cbxScheduleBNumber.FormulaCategoryType = formulaType.ToString();
            cbxGrossWeight.FormulaCategoryType = formulaType.ToString();

            cbxProduceNAFTAIf.IsDisplayFormulaOnly = cbxCurrencyCode.IsDisplayFormulaOnly = cbxGoodsQualifyForNAFTAIf.IsDisplayFormulaOnly = true;
            cbxProduceNAFTAIf.FormulaReturnType = cbxGoodsQualifyForNAFTAIf.FormulaReturnType = typeof(bool);
            cbxGrossWeight.FormulaReturnType = cbxUnits.FormulaReturnType = typeof(decimal);

            #region cbxTerms
            List<string> lstStaticValue = new List<string>();
            lstStaticValue.Add("Unknown");
            lstStaticValue.Add("CFR - Cost and Freight");
            lstStaticValue.Add("CIF - Cost, Insurance and Freight");
            lstStaticValue.Add("CIP - Carriage and Insurance Paid");
            lstStaticValue.Add("CPT - Carriage Paid To");
            lstStaticValue.Add("DAF - Deliver at Frontier");
            lstStaticValue.Add("DAP - Deliver at Place");
            lstStaticValue.Add("DAT - Deliver at Terminal");
            lstStaticValue.Add("DDP - Deliver Duty Paid");
            lstStaticValue.Add("DDU - Deliver Duty Unpaid");
            lstStaticValue.Add("DEQ - Deliver Ex Quay");
            lstStaticValue.Add("DES - Deliver Ex Ship");
            lstStaticValue.Add("EXW - Deliver Ex Works");
            lstStaticValue.Add("FAS - Free Along Side");
            lstStaticValue.Add("FCA - Free Carrier");
            lstStaticValue.Add("FOB - Free On Board");
            cbxTerms.StaticValuesList = lstStaticValue;
            #endregion
            #region cbxCurrencyCode
            List<Currency> currencies = new CurrencyRepository().GetAll();

            lstStaticValue = new List<string>();
            foreach (var currency in currencies)
            {
                lstStaticValue.Add(currency.ISOCurrency);
            }

            cbxCurrencyCode.StaticValuesList = lstStaticValue;
            #endregion
            #region cbxProducerDocument
            lstStaticValue = new List<string>();
            lstStaticValue.Add("Same as Shipper");
            lstStaticValue.Add("Available to Customs Upon Request");
            lstStaticValue.Add("Attached Producer List");
            lstStaticValue.Add("Other");
            cbxProducerDocument.StaticValuesList = lstStaticValue;
            #endregion
            #region cbxProducerCode
            lstStaticValue = new List<string>();
            lstStaticValue.Add("No(1)");
            lstStaticValue.Add("No(2)");
            lstStaticValue.Add("No(3)");
            lstStaticValue.Add("Yes");
            cbxProducerCode.StaticValuesList = lstStaticValue;
            #endregion            
            #region cbxPreferenceCriterion
            lstStaticValue = new List<string>();
            lstStaticValue.Add("A");
            lstStaticValue.Add("B");
            lstStaticValue.Add("C");
            lstStaticValue.Add("D");
            lstStaticValue.Add("E");
            lstStaticValue.Add("F");
            cbxPreferenceCriterion.StaticValuesList = lstStaticValue;
            #endregion
            #region cbxUOM
            lstStaticValue = new List<string>();
            lstStaticValue.Add("Carton");
            lstStaticValue.Add("Case");
            lstStaticValue.Add("Centimeter");
            lstStaticValue.Add("Each/Number");
            lstStaticValue.Add("Foot");
            lstStaticValue.Add("Kilograms");
            lstStaticValue.Add("Liter");
            lstStaticValue.Add("Meter");
            lstStaticValue.Add("Pallet");
            lstStaticValue.Add("Pieces");
            lstStaticValue.Add("Pound");
            lstStaticValue.Add("Roll");
            cbxUOM.StaticValuesList = lstStaticValue;           
            #endregion

            cbxProduceNAFTAIf.Bind();
            cbxAdditionalComments.Bind();
            cbxGoodsQualifyForNAFTAIf.Bind();
            cbxGrossWeight.Bind();
            cbxScheduleBNumber.Bind();
            cbxCurrencyCode.Bind();
            cbxTerms.Bind();
            cbxProducerDocument.Bind();
            cbxProducerCode.Bind();
            cbxPreferenceCriterion.Bind();
            cbxUnits.Bind();
            cbxUOM.Bind();

            chkCreateCommericalInvoice.IsChecked = Config.Carrier.LTL.International.CommercialInvoice.IsCreateCommercialInvoice;
            chkImporterSameAsShipTo.IsChecked = Config.Carrier.LTL.International.CommercialInvoice.IsImporterSameAsShipTo;

            cbxTerms.SetSelectedItemFromValue(Config.Carrier.LTL.International.CommercialInvoice.TermsOfSale);
            cbxCurrencyCode.SetSelectedItemFromValue(Config.Carrier.LTL.International.CommercialInvoice.CurrencyCode);
            cbxBillDutyToShipper.SetSelectedItemFromValue(Config.Carrier.LTL.International.CommercialInvoice.BillDutyTaxTo);
            cbxAdditionalComments.SetSelectedItemFromValue(Config.Carrier.LTL.International.CommercialInvoice.AdditionalComments);

            cbxProduceNAFTAIf.SetSelectedItemFromValue(Config.Carrier.LTL.International.NAFTA.ProduceNAFTAIf);
            cbxGoodsQualifyForNAFTAIf.SetSelectedItemFromValue(Config.Carrier.LTL.International.NAFTA.GoodsQualifyForNAFTAIf);
            cbxProducerDocument.SetSelectedItemFromValue(Config.Carrier.LTL.International.NAFTA.ProducerDocument);
            cbxProducerCode.SetSelectedItemFromValue(Config.Carrier.LTL.International.NAFTA.ProducerCode);
            cbxPreferenceCriterion.SetSelectedItemFromValue(Config.Carrier.LTL.International.NAFTA.PreferenceCriterion);

            cbxScheduleBNumber.SetSelectedItemFromValue(Config.Carrier.LTL.International.ScheduleBGoods.ScheduleBNumber);
            cbxGrossWeight.SetSelectedItemFromValue(Config.Carrier.LTL.International.ScheduleBGoods.GrossWeight);
            cbxUnits.SetSelectedItemFromValue(Config.Carrier.LTL.International.ScheduleBGoods.Units);
            cbxUOM.SetSelectedItemFromValue(Config.Carrier.LTL.International.ScheduleBGoods.UOM);

            if (Config.Carrier.LTL.International.ScheduleBGoods.GrossWeightUOM == "Lbs")
            {
                rbGrossWeightUOMLbs.IsChecked = true;
            }
            else if (Config.Carrier.LTL.International.ScheduleBGoods.GrossWeightUOM == "Kgs")
            {
                rbGrossWeightUOMKgs.IsChecked = true;
            }
        }

        private void SaveSettings()
        {
            Config.Carrier.LTL.International.CommercialInvoice.IsCreateCommercialInvoice = chkCreateCommericalInvoice.IsChecked.Value;
            Config.Carrier.LTL.International.CommercialInvoice.IsImporterSameAsShipTo = chkImporterSameAsShipTo.IsChecked.Value;

            Config.Carrier.LTL.International.CommercialInvoice.TermsOfSale = cbxTerms.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.CommercialInvoice.CurrencyCode = cbxCurrencyCode.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.CommercialInvoice.BillDutyTaxTo = cbxBillDutyToShipper.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.CommercialInvoice.AdditionalComments = cbxAdditionalComments.GetValueFromSelectedHierarchy();

            Config.Carrier.LTL.International.NAFTA.ProduceNAFTAIf = cbxProduceNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.NAFTA.GoodsQualifyForNAFTAIf = cbxGoodsQualifyForNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.NAFTA.ProducerDocument = cbxProducerDocument.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.NAFTA.ProducerCode = cbxProducerCode.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.NAFTA.PreferenceCriterion = cbxPreferenceCriterion.GetValueFromSelectedHierarchy();

            Config.Carrier.LTL.International.ScheduleBGoods.ScheduleBNumber = cbxScheduleBNumber.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.ScheduleBGoods.GrossWeight = cbxGrossWeight.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.ScheduleBGoods.Units = cbxUnits.GetValueFromSelectedHierarchy();
            Config.Carrier.LTL.International.ScheduleBGoods.UOM = cbxUOM.GetValueFromSelectedHierarchy();

            if (rbGrossWeightUOMLbs.IsChecked.Value)
            {
                Config.Carrier.LTL.International.ScheduleBGoods.GrossWeightUOM = "Lbs";
            }
            else
            {
                Config.Carrier.LTL.International.ScheduleBGoods.GrossWeightUOM = "Kgs";
            }

            EvlaViaMessageBox.Show("International Documents has been successfully saved.");

        }

        private void InternationDocuments_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                bool isAccessConfig = passwordWindow.ShowDialog().Value;
                if (!isAccessConfig)
                {
                    return;
                }
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= InternationDocuments_SaveClick;
        }
    }
}
