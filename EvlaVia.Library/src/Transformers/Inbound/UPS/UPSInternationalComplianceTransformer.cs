namespace EvlaVia.Library.Transformers.Inbound.UPS
{
    public class UPSInternationalComplianceTransformer : InternationalComplianceTransformer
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
