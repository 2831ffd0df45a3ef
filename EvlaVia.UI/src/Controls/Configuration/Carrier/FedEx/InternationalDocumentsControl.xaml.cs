namespace EvlaVia.UI.Controls.Configuration.Carrier.FedEx
{
    #region Namespaces
    using EvlaVia.Common.Enums;
    using EvlaVia.Configuration;
    using EvlaVia.Configuration.Entities;
    using EvlaVia.Configuration.Repository;
    using EvlaVia.WPF.UserControls.Prompts;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #endregion

    /// <summary>
    /// Interaction logic for InternationalDocumentsControl.xaml
    /// </summary>
    public partial class InternationalDocumentsControl : UserControl
    {
        System.Windows.Controls.Image img = new Image();

        public InternationalDocumentsControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = System.Windows.Window.GetWindow(this);
            var pageTitle = window.FindName("lblPageTitle") as Label;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += new MouseButtonEventHandler(this.InternationDocuments_SaveClick);
            pageTitle.Content = "International Documents";
            this.LoadSettings();
        }

        private void LoadSettings()
        {
            cbxGrossWeight.DetailObjectType = cbxProducerCode.DetailObjectType = cbxProducerDocument.DetailObjectType = cbxScheduleBNumber.DetailObjectType = cbxAdditionalComments.DetailObjectType = cbxPreferenceCriterion.DetailObjectType = "OrderDetail";
            cbxGrossWeight.FormulaCategoryType = cbxProducerCode.FormulaCategoryType = cbxProducerDocument.FormulaCategoryType = cbxScheduleBNumber.FormulaCategoryType = cbxAdditionalComments.FormulaCategoryType = cbxPreferenceCriterion.FormulaCategoryType = ConsolidationFormulaType.None.ToString();
            cbxProduceNAFTAIf.IsDisplayFormulaOnly = cbxGoodsQualifyForNAFTAIf.IsDisplayFormulaOnly = cbxCurrencyCode.IsDisplayFormulaOnly = true;
            cbxProduceNAFTAIf.FormulaReturnType = cbxGoodsQualifyForNAFTAIf.FormulaReturnType = typeof(bool);
            cbxGrossWeight.FormulaReturnType = typeof(decimal);

            List<string> termsOfSaleValues = new List<string>();
            termsOfSaleValues.Add("1 - Free Carrier");
            termsOfSaleValues.Add("2 - Carriage/Insurance/Paid To");
            termsOfSaleValues.Add("3 - Carriage Paid To");
            termsOfSaleValues.Add("4 - Ex Works");
            termsOfSaleValues.Add("5 - Delivered Duty Unpaid");
            termsOfSaleValues.Add("6 - Delivered Duty Paid");
            termsOfSaleValues.Add("7 - Delivered At Terminal");
            termsOfSaleValues.Add("8 - Delivered At Place");
            termsOfSaleValues.Add("9 - Other");
            cbxTerms.StaticValuesList = termsOfSaleValues;

            var cur = new CurrencyRepository().GetAll();
            List<string> currencyTypes = new List<string>();
            foreach (Currency currency in cur)
            {
                currencyTypes.Add(currency.ISOCurrency);
            }

            cbxCurrencyCode.StaticValuesList = currencyTypes;

            List<string> producerDocumentValues = new List<string>();
            producerDocumentValues.Add("Exporter");
            producerDocumentValues.Add("Producer");
            cbxProducerDocument.StaticValuesList = producerDocumentValues;

            List<string> producerCodeValues = new List<string>();
            producerCodeValues.Add("No(1)");
            producerCodeValues.Add("No(2)");
            producerCodeValues.Add("No(3)");
            producerCodeValues.Add("Yes");
            cbxProducerCode.StaticValuesList = producerCodeValues;

            List<string> preferenceCriterionValues = new List<string>();
            preferenceCriterionValues.Add("A");
            preferenceCriterionValues.Add("B");
            preferenceCriterionValues.Add("C");
            preferenceCriterionValues.Add("D1");
            preferenceCriterionValues.Add("D2");
            preferenceCriterionValues.Add("E");
            preferenceCriterionValues.Add("F");
            cbxPreferenceCriterion.StaticValuesList = preferenceCriterionValues;

            List<string> netCostValues = new List<string>();
            netCostValues.Add("No");
            netCostValues.Add("NC");
            netCostValues.Add("NC plus data range");
            cbxNetCost.StaticValuesList = netCostValues;

            List<string> billDutyToShipperOptions = new List<string>();
            billDutyToShipperOptions.Add("Shipper");
            billDutyToShipperOptions.Add("Recipient");
            billDutyToShipperOptions.Add("ThirdParty");
            cbxBillDutyToShipper.StaticValuesList = billDutyToShipperOptions;

            cbxProduceNAFTAIf.Bind();
            cbxGoodsQualifyForNAFTAIf.Bind();
            cbxAdditionalComments.Bind();
            cbxCurrencyCode.Bind();
            cbxGrossWeight.Bind();
            cbxScheduleBNumber.Bind();
            cbxBillDutyToShipper.Bind();
            cbxTerms.Bind();
            cbxProducerDocument.Bind();
            cbxProducerCode.Bind();
            cbxPreferenceCriterion.Bind();
            cbxNetCost.Bind();

            // Commerical Invoice
            chkCreateCommericalInvoice.IsChecked = Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice;
            chkImporterSameAsShipTo.IsChecked = Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.IsImporterSameAsShipTo;
            this.cbxTerms.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.TermsOfSale);
            this.cbxCurrencyCode.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.CurrencyCode);
            this.cbxBillDutyToShipper.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.BillDutyTaxTo);
            this.cbxAdditionalComments.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.AdditionalComments);

            // EEI Header Section 1
            cmbFilingMethod.Text = Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.FillingMethod;
            cmbPartiesToTransaction.Text = Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.PartiesToTransaction;
            chkPrintGoodsOrEEI.IsChecked = Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.IsPrintGoodsOnEEI;
            chkRoutedTransaction.IsChecked = Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.IsRoutedTransaction;

            // EEI Header Section 2
            chkEmailNotification.IsChecked = Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.IsEmailNotification;
            txtEmailAddress.Text = Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.EmailAddress;
            chkConsigneeSameAsShipTo.IsChecked = Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.IsConsigneeSameAsShipTo;
            cbxUltimateConsigneeType.Text = Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.UltimateConsigneeType;

            // NAFTA
            this.cbxProduceNAFTAIf.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.NAFTA.ProduceNAFTAIf);
            this.cbxGoodsQualifyForNAFTAIf.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf);
            this.cbxProducerDocument.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.NAFTA.ProducerDocument);
            this.cbxProducerCode.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.NAFTA.ProducerCode);
            this.cbxPreferenceCriterion.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.NAFTA.PreferenceCriterion);
            this.cbxNetCost.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.NAFTA.NetCost);

            // EEI Goods Details
            this.cbxScheduleBNumber.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.EEIGoods.ScheduleBNumber);
            this.cbxGrossWeight.SetSelectedItemFromValue(Config.Carrier.FedEx.InternationalDocuments.EEIGoods.GrossWeight);

            if (Config.Carrier.FedEx.InternationalDocuments.EEIGoods.GrossWeightUOM == "Lbs")
            {
                rbGrossWeightUOMLbs.IsChecked = true;
            }
            else if (Config.Carrier.FedEx.InternationalDocuments.EEIGoods.GrossWeightUOM == "Kgs")
            {
                rbGrossWeightUOMKgs.IsChecked = true;
            }
        }

        private void SaveSettings()
        {
            // Commerical Invoice
            Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice = chkCreateCommericalInvoice.IsChecked.Value;
            Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.IsImporterSameAsShipTo = chkImporterSameAsShipTo.IsChecked.Value;
            Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.TermsOfSale = cbxTerms.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.CurrencyCode = cbxCurrencyCode.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.BillDutyTaxTo = cbxBillDutyToShipper.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.AdditionalComments = cbxAdditionalComments.GetValueFromSelectedHierarchy();

            // EEI Header Section 1
            Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.FillingMethod = cmbFilingMethod.Text;
            Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.PartiesToTransaction = cmbPartiesToTransaction.Text;
            Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.IsPrintGoodsOnEEI = chkPrintGoodsOrEEI.IsChecked.Value;
            Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.IsRoutedTransaction = chkRoutedTransaction.IsChecked.Value;

            // EEI Header Section 2
            Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.IsEmailNotification = chkEmailNotification.IsChecked.Value;
            Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.EmailAddress = txtEmailAddress.Text;
            Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.IsConsigneeSameAsShipTo = chkConsigneeSameAsShipTo.IsChecked.Value;
            Config.Carrier.FedEx.InternationalDocuments.EEIHeader2.UltimateConsigneeType = cbxUltimateConsigneeType.Text;

            // NAFTA
            Config.Carrier.FedEx.InternationalDocuments.NAFTA.ProduceNAFTAIf = cbxProduceNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf = cbxGoodsQualifyForNAFTAIf.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.InternationalDocuments.NAFTA.ProducerDocument = cbxProducerDocument.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.InternationalDocuments.NAFTA.ProducerCode = cbxProducerCode.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.InternationalDocuments.NAFTA.PreferenceCriterion = cbxPreferenceCriterion.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.InternationalDocuments.NAFTA.NetCost = cbxNetCost.GetValueFromSelectedHierarchy();

            // EEI Goods Details
            Config.Carrier.FedEx.InternationalDocuments.EEIGoods.ScheduleBNumber = cbxScheduleBNumber.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.InternationalDocuments.EEIGoods.GrossWeight = cbxGrossWeight.GetValueFromSelectedHierarchy();

            if (rbGrossWeightUOMLbs.IsChecked.Value)
            {
                Config.Carrier.FedEx.InternationalDocuments.EEIGoods.GrossWeightUOM = "Lbs";
            }
            else
            {
                Config.Carrier.FedEx.InternationalDocuments.EEIGoods.GrossWeightUOM = "Kgs";
            }

            EvlaViaMessageBox.Show("International Documents has been successfully saved.");
        }

        private void InternationDocuments_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                var okToContinuePrompt = EvlaViaMessageBox.Show(
                    string.Concat("Any changes you make will apply to all PCs using ", Config.License.CustomerPC.ConfigMode,
                            " Mode within this ", Config.License.CustomerPC.ConfigMode, ".", Environment.NewLine, Environment.NewLine,
                            "Do you want to continue?"),
                    "Confirm Changes",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Asterisk);

                if (okToContinuePrompt != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (Config.IsConfigurationAccess == false)
            {
                EvlaVia.UI.Windows.PasswordProtectionWindow passwordPrompt = new EvlaVia.UI.Windows.PasswordProtectionWindow("CustomerCofig");
                bool? isPasswordCorrect = passwordPrompt.ShowDialog();

                if (isPasswordCorrect != true)
                {
                    return;
                }
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= new MouseButtonEventHandler(this.InternationDocuments_SaveClick);
        }
    }
}
