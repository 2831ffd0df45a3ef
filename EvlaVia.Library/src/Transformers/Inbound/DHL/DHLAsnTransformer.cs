/*
 * Sets the DHL ship-notification flags on the request's ASN. It acts only when the first email
 * address passes validation and ship notification is requested, and it writes the same code to
 * both string fields.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Transformers.Inbound.DHL
{


    /// <summary>
    /// Summary description for DhlAsnTransformer
    /// </summary>
    public class DhlAsnTransformer : ASNTransformer
    {
        #region Protected methods

        protected override void PopulateStrFields()
        {
            SLASN asn = shipRequest.ASN;

            if (Validators.IsValidEmailAddress(asn.EmailAddress1))
            {
                if (asn.IsShipNotify1)
                {
                    asn.IsNotify = true;
                    // In every other case IsNotify and both string fields keep whatever value they
                    // already had.
                    asn.IsNotifyStr = "538";
                    asn.IsShipNotify1Str = "538";
                }
            }
        }

        #endregion
    }
}
