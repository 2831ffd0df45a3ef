/*
 * Converts the notification settings of an inbound FedEx advance ship notice into string fields,
 * overriding PopulateStrFields from ASNTransformer. Each of the five email slots is handled the
 * same way. When a slot's address passes validation, its ship, delivery and exception flags are
 * written as "True" or "False". The overall notify flag is then set from whether any valid slot
 * asks for at least one notification.
 */
namespace EvlaVia.Library.Transformers.Inbound.FedEx
{
    using EvlaVia.Configuration;
    using EvlaVia.Helpers;

    public class FedexAsnTransformer : ASNTransformer
    {
        protected override void PopulateStrFields()
        {
            // Becomes true only through a slot with a valid address. For example, slot 2 with a
            // valid address and only exception notify set makes it true. Flags set on a slot whose
            // address fails validation are ignored.
            bool isNotify = false;

            EvlaVia.Configuration.Entities.SLASN asn = shipRequest.ASN;
            // When the address is invalid, this slot's three string fields are not assigned and
            // keep whatever values they already held.
            if (Validators.IsValidEmailAddress(asn.EmailAddress1))
            {
                asn.IsShipNotify1Str = asn.IsShipNotify1 ? "True" : "False";
                asn.IsDeliveryNotify1Str = asn.IsDeliveryNotify1 ? "True" : "False";
                asn.IsExceptionNotify1Str = asn.IsExceptionNotify1 ? "True" : "False";

                if (asn.IsShipNotify1 || asn.IsDeliveryNotify1 || asn.IsExceptionNotify1)
                {
                    isNotify = true;
                }
            }

            if (Validators.IsValidEmailAddress(asn.EmailAddress2))
            {
                asn.IsShipNotify2Str = asn.IsShipNotify2 ? "True" : "False";
                asn.IsDeliveryNotify2Str = asn.IsDeliveryNotify2 ? "True" : "False";
                asn.IsExceptionNotify2Str = asn.IsExceptionNotify2 ? "True" : "False";

                if (asn.IsShipNotify2 || asn.IsDeliveryNotify2 || asn.IsExceptionNotify2)
                {
                    isNotify = true;
                }
            }

            if (Validators.IsValidEmailAddress(asn.EmailAddress3))
            {
                asn.IsShipNotify3Str = asn.IsShipNotify3 ? "True" : "False";
                asn.IsDeliveryNotify3Str = asn.IsDeliveryNotify3 ? "True" : "False";
                asn.IsExceptionNotify3Str = asn.IsExceptionNotify3 ? "True" : "False";

                if (asn.IsShipNotify3 || asn.IsDeliveryNotify3 || asn.IsExceptionNotify3)
                {
                    isNotify = true;
                }
            }

            if (Validators.IsValidEmailAddress(asn.EmailAddress4))
            {
                asn.IsShipNotify4Str = asn.IsShipNotify4 ? "True" : "False";
                asn.IsDeliveryNotify4Str = asn.IsDeliveryNotify4 ? "True" : "False";
                asn.IsExceptionNotify4Str = asn.IsExceptionNotify4 ? "True" : "False";

                if (asn.IsShipNotify4 || asn.IsDeliveryNotify4 || asn.IsExceptionNotify4)
                {
                    isNotify = true;
                }
            }

            if (Validators.IsValidEmailAddress(asn.EmailAddress5))
            {
                asn.IsShipNotify5Str = asn.IsShipNotify5 ? "True" : "False";
                asn.IsDeliveryNotify5Str = asn.IsDeliveryNotify5 ? "True" : "False";
                asn.IsExceptionNotify5Str = asn.IsExceptionNotify5 ? "True" : "False";

                if (asn.IsShipNotify5 || asn.IsDeliveryNotify5 || asn.IsExceptionNotify5)
                {
                    isNotify = true;
                }
            }

            // Both forms are assigned on every call. If no slot qualifies, they end as false and
            // "False".
            asn.IsNotify = isNotify;
            asn.IsNotifyStr = isNotify ? "True" : "False";
        }
    }
}
