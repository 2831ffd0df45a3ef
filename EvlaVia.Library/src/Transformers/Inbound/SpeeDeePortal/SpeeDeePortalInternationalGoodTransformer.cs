/*
 * SpeeDee Portal's international goods transformer leaves CarrierTransformation and
 * InitializeConfigurationFields empty, so no international good or order detail is changed here.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Transformers.Inbound.SpeeDeePortal
{
    public class SpeeDeePortalInternationalGoodTransformer : InternationalGoodTransformer
    {
        internal override void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail)
        {
            
        }

        internal override void InitializeConfigurationFields()
        {
        }
    }
}
