using EvlaVia.Configuration.Config.Carrier;

namespace EvlaVia.Library.Transformers.Inbound.Endicia
{
    public class EndiciaInternationalDocumentationTransformer : InternationalDocumentationTransformer
    {
        #region Protected methods

        internal override void InitializeConfigurationFields()
        {
            isCommericialInvoice = USPS.International.CommercialInvoice.IsCreateCommercialInvoice;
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
