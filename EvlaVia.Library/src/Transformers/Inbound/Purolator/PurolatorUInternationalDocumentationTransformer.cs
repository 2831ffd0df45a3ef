namespace EvlaVia.Library.Transformers.Inbound.Purolator
{
    public class PurolatorUInternationalDocumentationTransformer : InternationalDocumentationTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void PerformCarrierSpecificTransformation()
        {
        }

        internal override void PerformCarrierspecificNaftaTransformation()
        {
        }
    }
}
