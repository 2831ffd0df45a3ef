/*
 * Holds a single Prinetra multi-order validation flag, ShipToId, kept in Config as text.
 */
using System;

namespace EvlaVia.Configuration.ERP.Prinetra.OrderOptions.OrderProcessing
{
    public class MultiOrderValidation
    {
        string ShipToIdPropName = "PrinetraOrderProcessingMultiOrderValidationShipToId";

        public bool IsShipToId
        {
            get
            {
                // The fallback here is "true", not "", so the flag reads on when the fallback
                // applies. A stored blank, or any text that is not "true" in some letter case,
                // still reads false.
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
