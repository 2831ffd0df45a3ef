namespace EvlaVia.Library.Transformers.Inbound.SpeeDee
{
    public class SpeeDeeInternationalComplianceTransformer : InternationalComplianceTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void PerformCarrierspecificNaftaTransformation()
        {
        }

        internal override void PerformCarrierSpecificTransformation()
        {
        }
    }
}
