/*
 * Decides whether the ASN gets ship alerts: IsNotify becomes true only when EmailAddress1 is a
 * valid address and at least one of its three notify options is set.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Carrier.SpeeDeePortal;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Transformers.Inbound.SpeeDeePortal
{
    public class SpeeDeePortalAsnTransformer : ASNTransformer
    {
        protected override void PopulateStrFields()
        {
            // Ship alert
            bool isNotify = false;
            var asn = shipRequest.ASN;
            if (Validators.IsValidEmailAddress(asn.EmailAddress1))
            {
                if (asn.IsShipNotify1 || asn.IsDeliveryNotify1 || asn.IsExceptionNotify1 )
                {
                    isNotify = true;
                }
            }
            // Always assigned, so any earlier value is overwritten.
            asn.IsNotify = isNotify;
        }
    }
}
