/*
 * Exposes the express carrier's export-paperwork settings as typed properties, grouped by document
 * section: commercial invoice, two export-declaration headers, goods details and trade-agreement
 * certificate. Each property reads or writes one named key through the static Config.GetKeyValue
 * and Config.SetKeyValue calls at the moment it is used. No section holds a value of its own, so
 * any two instances of a section see the same stored data. InternationalDocumentsConfig builds one
 * instance of each section so every setting can be reached from one root. Flags are stored as text
 * and turned back into bool by a shared parse pattern.
 */
using System;
using System.Xml.Serialization;


namespace EvlaVia.Configuration.Carrier.DHL.InternationalDocuments
{
    using Configuration = EvlaVia.Configuration.Config;

    /// <summary>
    /// Invoice settings. The key strings below are the only link to stored data, so renaming one
    /// makes previously saved values unreachable through its property.
    /// </summary>
    public class CommercialInvoice
    {
        private string CreateCommercialInvoicePropName = "DHLInternationalDocumentsCommercialInvoiceCreateCommercialInvoice";
        private string ImporterSameAsShipToPropName = "DHLInternationalDocumentsCommercialInvoiceImporterSameAsShipTo";
        private string TermsOfSalePropName = "DHLInternationalDocumentsCommercialInvoiceTermsOfSale";
        private string CurrencyCodePropName = "DHLInternationalDocumentsCommercialInvoiceCurrencyCode";
        private string BillDutyToShipperIfPropName = "DHLInternationalDocumentsCommercialInvoiceBillDutyToShipperIf";
        private string AdditionalCommentsPropName = "DHLInternationalDocumentsCommercialInvoiceAdditionalComments";

        /// <summary>
        /// Reads the stored text on every access; nothing is cached between calls.
        /// </summary>
        public bool IsCreateCommercialInvoice
        {
            get
            {
                string value = Configuration.GetKeyValue(CreateCommercialInvoicePropName, "");

                // Empty or whitespace text reads as false. Other text is lowered and compared with
                // "true", so the "True" written by the setter reads back true, while "1" or "yes"
                // read as false.
                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            // bool.ToString() writes "True" or "False" with a capital letter, which is why the
            // getter lowers the text before comparing.
            set { Configuration.SetKeyValue(CreateCommercialInvoicePropName, value.ToString()); }
        }

        public bool IsImporterSameAsShipTo
        {
            get
            {
                string value = Configuration.GetKeyValue(ImporterSameAsShipToPropName, "");

                // Uses the same parse as IsCreateCommercialInvoice: only text equal to "true",
                // ignoring case, gives true.
                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(ImporterSameAsShipToPropName, value.ToString()); }
        }

        public String TermsOfSale
        {
            // Returned unchanged, with an empty string passed as the default; the text is not
            // checked against any list here.
            get { return Configuration.GetKeyValue(TermsOfSalePropName, ""); }
            set { Configuration.SetKeyValue(TermsOfSalePropName, value); }
        }

        public String CurrencyCode
        {
            get { return Configuration.GetKeyValue(CurrencyCodePropName, ""); }
            set { Configuration.SetKeyValue(CurrencyCodePropName, value); }
        }

        /// <summary>
        /// Stored under the key held in BillDutyToShipperIfPropName; the property and key names
        /// differ, so search by the key string when tracing saved data.
        /// </summary>
        public String BillDutyTaxId
        {
            get { return Configuration.GetKeyValue(BillDutyToShipperIfPropName, ""); }
            set { Configuration.SetKeyValue(BillDutyToShipperIfPropName, value); }
        }

        public String AdditionalComments
        {
            get { return Configuration.GetKeyValue(AdditionalCommentsPropName, ""); }
            // A null value is handed to SetKeyValue as is; what gets stored then depends on that
            // method.
            set { Configuration.SetKeyValue(AdditionalCommentsPropName, value); }
        }
    }

    /// <summary>
    /// Goods-detail values are all text. GrossWeight is not parsed here, so any number format is
    /// left to callers.
    /// </summary>
    public class EEIGoods
    {
        private string ScheduleBNumberPropName = "DHLInternationalDocumentsEEIGoodsScheduleBNumber";
        private string GrossWeightPropName = "DHLInternationalDocumentsEEIGoodsGrossWeight";
        private string GrossWeightUOMPropName = "DHLInternationalDocumentsEEIGoodsGrossWeightUOM";
        private string PartUomPropName = "DHLInternationalDocumentsGoodsDetailPartUom";

        public String ScheduleBNumber
        {
            get { return Configuration.GetKeyValue(ScheduleBNumberPropName, ""); }
            set { Configuration.SetKeyValue(ScheduleBNumberPropName, value); }
        }

        public String GrossWeight
        {
            get { return Configuration.GetKeyValue(GrossWeightPropName, ""); }
            set { Configuration.SetKeyValue(GrossWeightPropName, value); }
        }

        public String GrossWeightUOM
        {
            // Unlike most keys here, the default passed is "Lbs" rather than an empty string.
            get { return Configuration.GetKeyValue(GrossWeightUOMPropName, "Lbs"); }
            set { Configuration.SetKeyValue(GrossWeightUOMPropName, value); }
        }

        public string PartUom
        {
            // This key uses the GoodsDetail prefix rather than EEIGoods, and its default is the
            // dotted text shown, passed as is.
            get { return Configuration.GetKeyValue(PartUomPropName, "EvlaVia.ShipRequest.OrderDetail.ItemUom"); }
            set { Configuration.SetKeyValue(PartUomPropName, value); }
        }
    }

    /// <summary>
    /// First declaration header: two free-text fields and two flags parsed the same way as the
    /// invoice flags.
    /// </summary>
    public class EEIHeader1
    {
        private string FillingMethodPropName = "DHLInternationalDocumentsEEIHeader1FillingMethod";
        private string PartiesToTransactionPropName = "DHLInternationalDocumentsEEIHeader1PartiesToTransaction";
        private string PrintGoodsOnEEIPropName = "DHLInternationalDocumentsEEIHeader1PrintGoodsOnEEI";
        private string RoutedTransactionPropName = "DHLInternationalDocumentsEEIHeader1RoutedTransaction";

        public String FillingMethod
        {
            get { return Configuration.GetKeyValue(FillingMethodPropName, ""); }
            set { Configuration.SetKeyValue(FillingMethodPropName, value); }
        }

        public String PartiesToTransaction
        {
            get { return Configuration.GetKeyValue(PartiesToTransactionPropName, ""); }
            set { Configuration.SetKeyValue(PartiesToTransactionPropName, value); }
        }

        public bool IsPrintGoodsOnEEI
        {
            get
            {
                string value = Configuration.GetKeyValue(PrintGoodsOnEEIPropName, "");

                // Empty text reads false, so the flag stays off until text lowering to "true" is
                // saved.
                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(PrintGoodsOnEEIPropName, value.ToString()); }
        }

        public bool IsRoutedTransaction
        {
            get
            {
                string value = Configuration.GetKeyValue(RoutedTransactionPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(RoutedTransactionPropName, value.ToString()); }
        }
    }

    /// <summary>
    /// EmailAddress is stored independently of IsEmailNotification; nothing here ties one to the
    /// other.
    /// </summary>
    public class EEIHeader2
    {
        private string EmailNotificationPropName = "DHLInternationalDocumentsEEIHeader2EmailNotification";
        private string EmailAddressPropName = "DHLInternationalDocumentsEEIHeader2EmailAddress";
        private string ConsigneeSameAsShipToPropName = "DHLInternationalDocumentsEEIHeader2ConsigneeSameAsShipTo";
        private string UltimateConsigneeTypePropName = "DHLInternationalDocumentsEEIHeader2UltimateConsigneeType";

        public bool IsEmailNotification
        {
            get
            {
                string value = Configuration.GetKeyValue(EmailNotificationPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(EmailNotificationPropName, value.ToString()); }
        }

        public String EmailAddress
        {
            get { return Configuration.GetKeyValue(EmailAddressPropName, ""); }
            set { Configuration.SetKeyValue(EmailAddressPropName, value); }
        }

        public bool IsConsigneeSameAsShipTo
        {
            get
            {
                string value = Configuration.GetKeyValue(ConsigneeSameAsShipToPropName, "");

                // Same parse as the other flags: for example, "False" or "no" both read false.
                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(ConsigneeSameAsShipToPropName, value.ToString()); }
        }

        public String UltimateConsigneeType
        {
            get { return Configuration.GetKeyValue(UltimateConsigneeTypePropName, ""); }
            set { Configuration.SetKeyValue(UltimateConsigneeTypePropName, value); }
        }
    }

    /// <summary>
    /// Root object that gathers one instance of each document section.
    /// </summary>
    public class InternationalDocumentsConfig
    {
        /// <summary>
        /// Creating every section here means no property is null right after construction. Because
        /// the sections keep no values, making a new root neither resets nor copies any stored
        /// setting.
        /// </summary>
        public InternationalDocumentsConfig()
        {
            General = new General();

            CommercialInvoice = new CommercialInvoice();
            EEIHeader1 = new EEIHeader1();
            EEIHeader2 = new EEIHeader2();
            NAFTA = new NAFTA();
            EEIGoods = new EEIGoods();
        }

        /// <summary>
        /// The setters allow a section to be replaced, even with null. A replacement still reads
        /// the same keys, so stored values are unaffected.
        /// </summary>
        public General General { get; set; }
        public CommercialInvoice CommercialInvoice { get; set; }
        public EEIHeader1 EEIHeader1 { get; set; }
        public EEIHeader2 EEIHeader2 { get; set; }
        public NAFTA NAFTA { get; set; }
        public EEIGoods EEIGoods { get; set; }
    }

    /// <summary>
    /// Every certificate setting, including NetCost, is kept as raw text with an empty default; no
    /// number or code is validated here.
    /// </summary>
    public class NAFTA
    {
        private string ProduceNAFTAIfPropName = "DHLInternationalDocumentsNAFTAProduceNAFTAIf";
        private string GoodsQualifyForNAFTAIfPropName = "DHLInternationalDocumentsNAFTAGoodsQualifyForNAFTAIf";
        private string ProducerDocumentPropName = "DHLInternationalDocumentsNAFTAProducerDocument";
        private string ProducerCodePropName = "DHLInternationalDocumentsNAFTAProducerCode";
        private string PreferenceCriterionPropName = "DHLInternationalDocumentsNAFTAPreferenceCriterion";
        private string NetCostPropName = "DHLInternationalDocumentsNAFTANetCost";

        public String ProduceNAFTAIf
        {
            get { return Configuration.GetKeyValue(ProduceNAFTAIfPropName, ""); }
            set { Configuration.SetKeyValue(ProduceNAFTAIfPropName, value); }
        }

        public String GoodsQualifyForNAFTAIf
        {
            get { return Configuration.GetKeyValue(GoodsQualifyForNAFTAIfPropName, ""); }
            set { Configuration.SetKeyValue(GoodsQualifyForNAFTAIfPropName, value); }
        }

        public String ProducerDocument
        {
            get { return Configuration.GetKeyValue(ProducerDocumentPropName, ""); }
            set { Configuration.SetKeyValue(ProducerDocumentPropName, value); }
        }

        public String ProducerCode
        {
            get { return Configuration.GetKeyValue(ProducerCodePropName, ""); }
            set { Configuration.SetKeyValue(ProducerCodePropName, value); }
        }

        public String PreferenceCriterion
        {
            get { return Configuration.GetKeyValue(PreferenceCriterionPropName, ""); }
            set { Configuration.SetKeyValue(PreferenceCriterionPropName, value); }
        }

        public String NetCost
        {
            get { return Configuration.GetKeyValue(NetCostPropName, ""); }
            set { Configuration.SetKeyValue(NetCostPropName, value); }
        }
    }
}
