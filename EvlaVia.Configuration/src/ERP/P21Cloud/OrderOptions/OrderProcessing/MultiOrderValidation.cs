/*
 * Holds the P21Cloud multi-order ShipToId flag under a P21Cloud-prefixed key, separate from the
 * Prinetra one.
 */
using System;

namespace EvlaVia.Configuration.ERP.P21Cloud.OrderOptions.OrderProcessing
{
    public class MultiOrderValidation
    {
        string ShipToIdPropName = "P21CloudOrderProcessingMultiOrderValidationShipToId";

        public bool IsShipToId
        {
            get
            {
                // The fallback "true" makes the flag on whenever the fallback applies. A blank, or
                // any text that is not "true" in some case, reads false; the setter writes "True"
                // or "False".
                string keyValue = Config.GetKeyValue(ShipToIdPropName, "true");

                if (string.IsNullOrWhiteSpace(keyValue))
                {
                    return false;
                }
                else
                {
                    if (keyValue.ToLower() == "true")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                Config.SetKeyValue(ShipToIdPropName, value.ToString(), false);
            }
        }
    }
}
