/*
 * Registers Endicia for international documentation, taking only the create-commercial-invoice
 * flag from the USPS international configuration. Its NAFTA and carrier-specific steps add
 * nothing.
 */
using EvlaVia.Configuration;

namespace EvlaVia.Library.Transformers.Inbound.Endicia
{
    public class EndiciaInternationalDocumentationTransformer : InternationalDocumentationTransformer
    {
        /// <summary>
        /// Endicia reads the USPS configuration section, re-reading it from Config on each access.
        /// </summary>
        private static EvlaVia.Configuration.Carrier.USPS.USPSConfig USPS => Config.Carrier.USPS;
        #region Protected methods

        internal override void InitializeConfigurationFields()
        {
            isCommercialInvoice = USPS.International.CommercialInvoice.IsCreateCommercialInvoice;
        }

        internal override void PerformCarrierspecificNaftaTransformation()
        {
        }

        internal override void PerformCarrierSpecificTransformation()
        {
        }
        #endregion
    }
}
