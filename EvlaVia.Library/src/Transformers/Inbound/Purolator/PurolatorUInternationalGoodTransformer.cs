using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Inbound.Purolator
{
    public class PurolatorUInternationalGoodTransformer : InternationalGoodTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail)
        {
        }
    }
}
