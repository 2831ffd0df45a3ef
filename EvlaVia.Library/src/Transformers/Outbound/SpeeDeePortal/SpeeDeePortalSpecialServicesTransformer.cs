/*
 * Subclasses SpecialServicesTransformer and overrides its carrier-specific hook with an empty
 * body.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Outbound.SpeeDeePortal
{
    class SpeeDeePortalSpecialServicesTransformer : SpecialServicesTransformer
    {
        /// <summary>
        /// This override does nothing when called.
        /// </summary>
        internal override void PerformCarrierSpecificTransformation()
        {
          
        }
    }
}
