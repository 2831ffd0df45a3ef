namespace EvlaVia.Library.Transformers.Inbound.Generic
{
    public class GenericInternationalComplianceTransformer : InternationalComplianceTransformer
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
