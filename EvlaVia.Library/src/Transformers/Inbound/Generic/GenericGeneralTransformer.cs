namespace EvlaVia.Library.Transformers.Inbound.Generic
{
    public class GenericGeneralTransformer : GeneralTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void CarrierSpecificTransformation()
        {
        }
    }
}
