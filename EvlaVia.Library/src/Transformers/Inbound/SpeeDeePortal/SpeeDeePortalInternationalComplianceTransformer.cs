/*
 * SpeeDee Portal's international compliance transformer overrides the configuration, NAFTA and
 * carrier-specific steps with empty bodies, so none of these hooks changes the ship request here.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.SpeeDeePortal
{
    public class SpeeDeePortalInternationalComplianceTransformer : InternationalComplianceTransformer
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
