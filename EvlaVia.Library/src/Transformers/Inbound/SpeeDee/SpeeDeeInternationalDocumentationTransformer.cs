namespace EvlaVia.Library.Transformers.Inbound.SpeeDee
{
    public class SpeeDeeInternationalDocumentationTransformer : InternationalDocumentationTransformer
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
