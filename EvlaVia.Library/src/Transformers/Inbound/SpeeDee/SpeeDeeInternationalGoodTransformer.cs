using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Inbound.SpeeDee
{
    public class SpeeDeeInternationalGoodTransformer : InternationalGoodTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail)
        {
        }
    }
}
