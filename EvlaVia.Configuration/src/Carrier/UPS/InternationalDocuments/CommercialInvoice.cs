using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.InternationalDocuments
{
    public partial class CommercialInvoice
    {
        public string BillDutyTaxTo
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsCommercialInvoiceBillDutyTaxTo", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsCommercialInvoiceBillDutyTaxTo", value, false); }
        }

        public string CurrencyCode
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsCommercialInvoiceCurrencyCode", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsCommercialInvoiceCurrencyCode", value, false); }
        }

        public bool IsCreateCommercialInvoice
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsCommercialInvoiceIsCreateCommercialInvoice", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSInternationalDocumentsCommercialInvoiceIsCreateCommercialInvoice", value.ToString(), false); }
        }

        public bool IsImporterSameAsShipTo
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsCommercialInvoiceIsImporterSameAsShipTo", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSInternationalDocumentsCommercialInvoiceIsImporterSameAsShipTo", value.ToString(), false); }
        }

        public string TermsOfSale
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsCommercialInvoiceTermsOfSale", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsCommercialInvoiceTermsOfSale", value, false); }
        }
    }
}
