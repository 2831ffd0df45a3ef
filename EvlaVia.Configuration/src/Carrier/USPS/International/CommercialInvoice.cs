/*
 * Exposes one USPS international-documents flag, whether to create a commercial invoice, as a bool
 * kept as text under a fixed configuration key.
 */
using System;

namespace EvlaVia.Configuration.Carrier.USPS.International
{
    public class CommercialInvoice
    {
        /// <summary>
        /// CreateCommercialInvoicePropName
        /// </summary>
        private string CreateCommercialInvoicePropName = "USPSInternationalDocumentsCommercialInvoiceCreateCommercialInvoice";
        /// <summary>
        /// Gets or sets the IsCreateCommercialInvoice.
        /// </summary>
        public Boolean IsCreateCommercialInvoice
        {
            get 
            {
                // Absent or blank text, or anything other than true in any letter case, reads as
                // false; the True or False written by the setter parses back correctly.
                string val = Config.GetKeyValue(CreateCommercialInvoicePropName, "");
                if (string.IsNullOrWhiteSpace(val)) { return false; }
                if (val.ToLower() == "true") { return true; } else { return false; }
            }
            set { Config.SetKeyValue(CreateCommercialInvoicePropName, value.ToString(), false); }
        }
    }
}
