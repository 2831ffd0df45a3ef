namespace EvlaVia.Library.Transformers.Inbound.Generic
{
    public class GenericSpecialServicesTransformer : SpecialServicesTransfomer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void PerformCarrierSpecificTransformation()
        {
        }

        internal override void PerformCODTermsTransformation()
        {
        }
    }
}
