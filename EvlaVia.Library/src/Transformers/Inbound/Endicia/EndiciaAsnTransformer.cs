/*
 * Sets the ASN's IsNotify flag for Endicia. It becomes true only when the first email address is
 * valid and at least one of ship, delivery or exception notification is requested.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Transformers.Inbound.Endicia
{
    

    /// <summary>
    /// Summary description for EndiciaAsnTransformer
    /// </summary>
    public class EndiciaAsnTransformer : ASNTransformer
    {
       
        #region Protected methods

        protected override void PopulateStrFields()
        {
            var isNotify = false;

            SLASN asn = shipRequest.ASN;

            if (Validators.IsValidEmailAddress(asn.EmailAddress1))
            {
                if (asn.IsShipNotify1 || asn.IsDeliveryNotify1 || asn.IsExceptionNotify1)
                    isNotify = true;
            }

            // The flag is always assigned, so a value set earlier is overwritten with false when
            // the conditions fail.
            asn.IsNotify = isNotify;
        }

        #endregion
    }
}
