using System;

namespace EvlaVia.Configuration.ERP.International
{
    public partial class InternationalConfig
    {
        public InternationalSetupConfig InternationalSetup { get; } = new InternationalSetupConfig();
        public USMCACertifierConfig USMCACertifier { get; } = new USMCACertifierConfig();
        public BrokerAddressConfig BrokerAddress { get; } = new BrokerAddressConfig();
    }

    public class InternationalSetupConfig
    {
        public bool IsIncludeZeroPriceItems
        {
            get { return Config.GetKeyValue("InternationalInternationalSetupIsIncludeZeroPriceItems", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalInternationalSetupIsIncludeZeroPriceItems", value.ToString(), false); }
        }

        public bool IsIncludeKitComponents
        {
            get { return Config.GetKeyValue("InternationalInternationalSetupIsIncludeKitComponents", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalInternationalSetupIsIncludeKitComponents", value.ToString(), false); }
        }

        public bool IsShowIntGoodsEditorForAllCarrier
        {
            get { return Config.GetKeyValue("InternationalInternationalSetupIsShowIntGoodsEditorForAllCarrier", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalInternationalSetupIsShowIntGoodsEditorForAllCarrier", value.ToString(), false); }
        }

        public bool IsEnableEvlaViaSED
        {
            get { return Config.GetKeyValue("InternationalInternationalSetupIsEnableEvlaViaSED", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalInternationalSetupIsEnableEvlaViaSED", value.ToString(), false); }
        }

        public bool IsEnableEvlaViaCommercialInvoice
        {
            get { return Config.GetKeyValue("InternationalInternationalSetupIsEnableEvlaViaCommercialInvoice", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalInternationalSetupIsEnableEvlaViaCommercialInvoice", value.ToString(), false); }
        }

        public bool IsEnableEvlaViaNafta
        {
            get { return Config.GetKeyValue("InternationalInternationalSetupIsEnableEvlaViaNafta", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalInternationalSetupIsEnableEvlaViaNafta", value.ToString(), false); }
        }

        public string TaxId
        {
            get { return Config.GetKeyValue("InternationalInternationalSetupTaxId", ""); }
            set { Config.SetKeyValue("InternationalInternationalSetupTaxId", value, false); }
        }

        public short TotalCopiesOfEvlaViaCommercialInvoice
        {
            get { return Convert.ToInt16(Config.GetKeyValue("InternationalInternationalSetupTotalCopiesOfEvlaViaCommercialInvoice", "1")); }
            set { Config.SetKeyValue("InternationalInternationalSetupTotalCopiesOfEvlaViaCommercialInvoice", value.ToString(), false); }
        }
    }

    public class USMCACertifierConfig
    {
        public string Name
        {
            get { return Config.GetKeyValue("InternationalUSMCACertifierName", ""); }
            set { Config.SetKeyValue("InternationalUSMCACertifierName", value, false); }
        }

        public string Address
        {
            get { return Config.GetKeyValue("InternationalUSMCACertifierAddress", ""); }
            set { Config.SetKeyValue("InternationalUSMCACertifierAddress", value, false); }
        }

        public string City
        {
            get { return Config.GetKeyValue("InternationalUSMCACertifierCity", ""); }
            set { Config.SetKeyValue("InternationalUSMCACertifierCity", value, false); }
        }

        public string State
        {
            get { return Config.GetKeyValue("InternationalUSMCACertifierState", ""); }
            set { Config.SetKeyValue("InternationalUSMCACertifierState", value, false); }
        }

        public string PostalCode
        {
            get { return Config.GetKeyValue("InternationalUSMCACertifierPostalCode", ""); }
            set { Config.SetKeyValue("InternationalUSMCACertifierPostalCode", value, false); }
        }

        public string Email
        {
            get { return Config.GetKeyValue("InternationalUSMCACertifierEmail", ""); }
            set { Config.SetKeyValue("InternationalUSMCACertifierEmail", value, false); }
        }

        public string TaxId
        {
            get { return Config.GetKeyValue("InternationalUSMCACertifierTaxId", ""); }
            set { Config.SetKeyValue("InternationalUSMCACertifierTaxId", value, false); }
        }
    }

    public class BrokerAddressConfig
    {
        public string Address
        {
            get { return Config.GetKeyValue("InternationalBrokerAddressAddress", ""); }
            set { Config.SetKeyValue("InternationalBrokerAddressAddress", value, false); }
        }

        public string City
        {
            get { return Config.GetKeyValue("InternationalBrokerAddressCity", ""); }
            set { Config.SetKeyValue("InternationalBrokerAddressCity", value, false); }
        }

        public string State
        {
            get { return Config.GetKeyValue("InternationalBrokerAddressState", ""); }
            set { Config.SetKeyValue("InternationalBrokerAddressState", value, false); }
        }

        public string PostalCode
        {
            get { return Config.GetKeyValue("InternationalBrokerAddressPostalCode", ""); }
            set { Config.SetKeyValue("InternationalBrokerAddressPostalCode", value, false); }
        }

        public string Country
        {
            get { return Config.GetKeyValue("InternationalBrokerAddressCountry", ""); }
            set { Config.SetKeyValue("InternationalBrokerAddressCountry", value, false); }
        }

        public string Name
        {
            get { return Config.GetKeyValue("InternationalBrokerAddressName", ""); }
            set { Config.SetKeyValue("InternationalBrokerAddressName", value, false); }
        }

        public string Contact
        {
            get { return Config.GetKeyValue("InternationalBrokerAddressContact", ""); }
            set { Config.SetKeyValue("InternationalBrokerAddressContact", value, false); }
        }

        public string Phone
        {
            get { return Config.GetKeyValue("InternationalBrokerAddressPhone", ""); }
            set { Config.SetKeyValue("InternationalBrokerAddressPhone", value, false); }
        }

        public string Email
        {
            get { return Config.GetKeyValue("InternationalBrokerAddressEmail", ""); }
            set { Config.SetKeyValue("InternationalBrokerAddressEmail", value, false); }
        }
    }
}
