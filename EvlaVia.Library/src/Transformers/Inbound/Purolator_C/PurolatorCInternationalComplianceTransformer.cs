namespace EvlaVia.Library.Transformers.Inbound.Purolator_C
{
    public class PurolatorCInternationalComplianceTransformer : InternationalComplianceTransformer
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
