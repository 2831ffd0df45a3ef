namespace EvlaVia.Library.Transformers.Inbound.Purolator
{
    public class Purolator_UInternationalComplianceTransformer : InternationalComplianceTransformer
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
