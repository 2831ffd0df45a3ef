namespace EvlaVia.Library.Transformers.Inbound.FedEx
{
    public class FedExInternationalComplianceTransformer : InternationalComplianceTransformer
    {
        internal override void InitializeConfigurationFields()
        {
            // No specific configuration fields for this transformer
        }

        internal override void PerformCarrierspecificNaftaTransformation()
        {
            // No specific NAFTA transformation for FedEx International
        }

        internal override void PerformCarrierSpecificTransformation()
        {
            // No specific transformation for FedEx International
        }
    }
}
