using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.Carrier.UPS
{

    public partial class InternationalDocumentsControl : System.Windows.Controls.UserControl
    {
        System.Windows.Controls.Image img = new System.Windows.Controls.Image();

        public InternationalDocumentsControl()
        {
            this.InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);

            var CurrentTitle = parentWindow.FindName("lblPageTitle") as System.Windows.Controls.Label;
            img = parentWindow.FindName("btnSave") as System.Windows.Controls.Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += InternationDocuments_SaveClick;
            CurrentTitle.Content = "International Documents";

            LoadSettings();
        }

        private void LoadSettings()
        {
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control3 = cbxGrossWeight;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control4 = cbxScheduleBNumber;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control5 = cbxGeneralDescOfGoods;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control6 = cbxAdditionalComments;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control7 = cbxProducerCode;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control8 = cbxProducerDocument;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control9 = cbxUnits;
            string str28 = this.cbxUOM.DetailObjectType = this.cbxPreferenceCriterion.DetailObjectType = "OrderDetail";
            string str27 = control9.DetailObjectType = str28;
            string str25 = control8.DetailObjectType = str27;
            string str24 = control7.DetailObjectType = str25;
            string str23 = control6.DetailObjectType = str24;
            string str22 = control5.DetailObjectType = str23;
            string str21 = control4.DetailObjectType = str22;
            string str20 = control3.DetailObjectType = str21;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control12 = cbxGrossWeight;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control13 = cbxScheduleBNumber;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control14 = cbxGeneralDescOfGoods;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control15 = cbxAdditionalComments;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control16 = cbxProducerCode;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control17 = cbxProducerDocument;
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control18 = cbxUnits; 
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control19 = cbxUOM;
            
            EvlaVia.UI.Controls.Shared.ComboboxTreeview.ComboboxTreeViewControl control22 = cbxPreferenceCriterion;
            ConsolidationFormulaType vendorNonPackageAttributes = ConsolidationFormulaType.Order;
            control19.FormulaCategoryType = control17.FormulaCategoryType = control15.FormulaCategoryType = control16.FormulaCategoryType = control14.FormulaCategoryType = control13.FormulaCategoryType = control12.FormulaCategoryType = control22.FormulaCategoryType = control18.FormulaCategoryType = vendorNonPackageAttributes.ToString();
            this.cbxProduceNAFTAIf.IsDisplayFormulaOnly = this.cbxGoodsQualifyForNAFTAIf.IsDisplayFormulaOnly = this.cbxCurrencyCode.IsDisplayFormulaOnly = true;
            this.cbxProduceNAFTAIf.FormulaReturnType = this.cbxGoodsQualifyForNAFTAIf.FormulaReturnType = typeof(bool);
            this.cbxGrossWeight.FormulaReturnType = this.cbxUnits.FormulaReturnType = typeof(decimal);

            List<string> terms = new List<string>();
            terms.Add("Unknown");
            terms.Add("CFR - Cost and Freight");
            terms.Add("CIF - Cost, Insurance and Freight");
            terms.Add("CIP - Carriage and Insurance Paid");
            terms.Add("CPT - Carriage Paid To");
            terms.Add("DAF - Deliver at Frontier");
            terms.Add("DAP - Deliver at Place");
            terms.Add("DAT - Deliver at Terminal");
            terms.Add("DDP - Deliver Duty Paid");
            terms.Add("DDU - Deliver Duty Unpaid");
            terms.Add("DEQ - Deliver Ex Quay");
            terms.Add("DES - Deliver Ex Ship");
            terms.Add("EXW - Deliver Ex Works");
            terms.Add("FAS - Free Along Side");
            terms.Add("FCA - Free Carrier");
            terms.Add("FOB - Free On Board");
            this.cbxTerms.StaticValuesList = terms;

            List<Currency> currenct = new CurrencyRepository().GetAll();
            List<string> lstCurrency = new List<string>();
            foreach (var cur in currenct)
            {
                lstCurrency.Add(cur.ISOCurrency);
            }
            this.cbxCurrencyCode.StaticValuesList = lstCurrency;



            List<string> producerDocuments = new List<string>();
            producerDocuments.Add("Same as Shipper");
            producerDocuments.Add("Available to Customs Upon Request");
            producerDocuments.Add("Attached Producer List");
            producerDocuments.Add("Other");
            this.cbxProducerDocument.StaticValuesList = producerDocuments;

            List<string> documentedProducer = new List<string>();
            documentedProducer.Add("No(1)");
            documentedProducer.Add("No(2)");
            documentedProducer.Add("No(3)");
            documentedProducer.Add("Yes");
            this.cbxProducerCode.StaticValuesList = documentedProducer;

            List<string> productPreferenceCriterion = new List<string>();
            productPreferenceCriterion.Add("A");
            productPreferenceCriterion.Add("B");
            productPreferenceCriterion.Add("C");
            productPreferenceCriterion.Add("D");
            productPreferenceCriterion.Add("E");
            productPreferenceCriterion.Add("F");
            this.cbxPreferenceCriterion.StaticValuesList = productPreferenceCriterion;

            List<string> billDutyTaxTo = new List<string>();
            billDutyTaxTo.Add("Receiver");
            billDutyTaxTo.Add("Shipper");
            billDutyTaxTo.Add("Third Party");
            this.cbxBillDutyToShipper.StaticValuesList = billDutyTaxTo;

            this.cbxProduceNAFTAIf.Bind();
            this.cbxGoodsQualifyForNAFTAIf.Bind();

            this.cbxGeneralDescOfGoods.Bind();
            this.cbxAdditionalComments.Bind();
            this.cbxGrossWeight.Bind();
            this.cbxScheduleBNumber.Bind();
            this.cbxCurrencyCode.Bind();
            this.cbxBillDutyToShipper.Bind();
            this.cbxTerms.Bind();
            this.cbxProducerDocument.Bind();
            this.cbxProducerCode.Bind();
            this.cbxPreferenceCriterion.Bind();
            this.cbxUnits.Bind();
            this.cbxUOM.Bind();

            this.chkCreateCommericalInvoice.IsChecked = Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice;
            this.chkImporterSameAsShipTo.IsChecked = Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.IsImporterSameAsShipTo;
            this.cbxTerms.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.TermsOfSale);
            this.cbxCurrencyCode.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.CurrencyCode);
            this.cbxBillDutyToShipper.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.BillDutyTaxTo);
            this.cbxGeneralDescOfGoods.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.General.DescOfGoods);
            this.cbxAdditionalComments.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.General.AdditionalComments);

            this.cmbFilingMethod.Text = Config.Carrier.UPS.InternationalDocuments.EEIHeader1.FillingMethod;
            this.cmbPartiesToTransaction.Text = Config.Carrier.UPS.InternationalDocuments.EEIHeader1.PartiesToTransaction;
            this.chkPrintGoodsOrEEI.IsChecked = Config.Carrier.UPS.InternationalDocuments.EEIHeader1.IsPrintGoodsOnEEI;
            this.chkRoutedTransaction.IsChecked = Config.Carrier.UPS.InternationalDocuments.EEIHeader1.IsRoutedTransaction;
            this.chkEmailNotification.IsChecked = Config.Carrier.UPS.InternationalDocuments.EEIHeader2.IsEmailNotification;
            this.txtEmailAddress.Text = Config.Carrier.UPS.InternationalDocuments.EEIHeader2.EmailAddress;
            this.chkConsigneeSameAsShipTo.IsChecked = Config.Carrier.UPS.InternationalDocuments.EEIHeader2.IsConsigneeSameAsShipTo;
            this.cbxUltimateConsigneeType.Text = Config.Carrier.UPS.InternationalDocuments.EEIHeader2.UltimateConsigneeType;

            this.cbxProduceNAFTAIf.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.NAFTA.ProduceNAFTAIf);
            this.cbxGoodsQualifyForNAFTAIf.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf);
            this.cbxProducerDocument.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.NAFTA.ProducerDocument);
            this.cbxProducerCode.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.NAFTA.ProducerCode);
            this.cbxPreferenceCriterion.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.NAFTA.PreferenceCriterion);

            this.cbxScheduleBNumber.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.EEIGoods.ScheduleBNumber);
            this.cbxGrossWeight.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.EEIGoods.GrossWeight);
            this.cbxUnits.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.EEIGoods.Units);
            this.cbxUOM.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalDocuments.EEIGoods.UOM);
            if (Config.Carrier.UPS.InternationalDocuments.EEIGoods.GrossWeightUOM == "Lbs")
                this.rbGrossWeightUOMLbs.IsChecked = true;
            else if (Config.Carrier.UPS.InternationalDocuments.EEIGoods.GrossWeightUOM == "Kgs")
                this.rbGrossWeightUOMKgs.IsChecked = true;
        }

        private void SaveSettings()
        {
            Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice = this.chkCreateCommericalInvoice.IsChecked.Value;
            Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.IsImporterSameAsShipTo = this.chkImporterSameAsShipTo.IsChecked.Value;
            Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.TermsOfSale = this.cbxTerms.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.CurrencyCode = this.cbxCurrencyCode.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.CommercialInvoice.BillDutyTaxTo = this.cbxBillDutyToShipper.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.General.DescOfGoods = this.cbxGeneralDescOfGoods.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.General.AdditionalComments = this.cbxAdditionalComments.GetValueFromSelectedHierarchy();

            Config.Carrier.UPS.InternationalDocuments.EEIHeader1.FillingMethod = this.cmbFilingMethod.Text;
            Config.Carrier.UPS.InternationalDocuments.EEIHeader1.PartiesToTransaction = this.cmbPartiesToTransaction.Text;
            Config.Carrier.UPS.InternationalDocuments.EEIHeader1.IsPrintGoodsOnEEI = this.chkPrintGoodsOrEEI.IsChecked.Value;
            Config.Carrier.UPS.InternationalDocuments.EEIHeader1.IsRoutedTransaction = this.chkRoutedTransaction.IsChecked.Value;
            Config.Carrier.UPS.InternationalDocuments.EEIHeader2.IsEmailNotification = this.chkEmailNotification.IsChecked.Value;
            Config.Carrier.UPS.InternationalDocuments.EEIHeader2.EmailAddress = this.txtEmailAddress.Text;
            Config.Carrier.UPS.InternationalDocuments.EEIHeader2.IsConsigneeSameAsShipTo = this.chkConsigneeSameAsShipTo.IsChecked.Value;
            Config.Carrier.UPS.InternationalDocuments.EEIHeader2.UltimateConsigneeType = this.cbxUltimateConsigneeType.Text;

            Config.Carrier.UPS.InternationalDocuments.NAFTA.ProduceNAFTAIf = this.cbxProduceNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf = this.cbxGoodsQualifyForNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.NAFTA.ProducerDocument = this.cbxProducerDocument.GetValueFromSelectedHierarchy();
            
            Config.Carrier.UPS.InternationalDocuments.NAFTA.ProducerCode = this.cbxProducerCode.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.NAFTA.PreferenceCriterion = this.cbxPreferenceCriterion.GetValueFromSelectedHierarchy();            

            Config.Carrier.UPS.InternationalDocuments.EEIGoods.ScheduleBNumber = this.cbxScheduleBNumber.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.EEIGoods.GrossWeight = this.cbxGrossWeight.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.EEIGoods.Units = this.cbxUnits.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalDocuments.EEIGoods.UOM = this.cbxUOM.GetValueFromSelectedHierarchy();

            if (rbGrossWeightUOMLbs.IsChecked.Value)
                Config.Carrier.UPS.InternationalDocuments.EEIGoods.GrossWeightUOM = "Lbs";
            else
                Config.Carrier.UPS.InternationalDocuments.EEIGoods.GrossWeightUOM = "Kgs";

            EvlaViaMessageBox.Show("International Documents has been successfully saved.");
        }

        private void InternationDocuments_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordPrompt = new PasswordProtectionWindow("CustomerCofig");
                if (passwordPrompt.ShowDialog().Value == false) { return; }
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= InternationDocuments_SaveClick;
        }

        private void imgInternationalCompliance_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Window owner = System.Windows.Window.GetWindow(this);
            IntComplianceWindow iccWindow = new IntComplianceWindow();
            iccWindow.Owner = owner;
            iccWindow.ShowDialog();

        }
    }
}
