/*
 * Plugs DHL into international-compliance transformation with empty configuration, NAFTA and
 * carrier-specific steps, so it makes no field changes of its own.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Transformers.Inbound.DHL
{
    public class DhlInternationalComplianceTransformer : InternationalComplianceTransformer
    {
        #region Protected methods

        internal override void InitializeConfigurationFields()
        {
        }

        internal override void PerformCarrierspecificNaftaTransformation()
        {
        }

        internal override void PerformCarrierSpecificTransformation()
        {
        }
        #endregion
    }
}
