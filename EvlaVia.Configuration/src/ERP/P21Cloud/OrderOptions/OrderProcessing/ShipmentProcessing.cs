/*
 * Holds two P21Cloud shipment-processing flags in Config. Each is parsed back with the
 * blank-means-false, "true"-means-on test and read fresh on every access.
 */
using System;

namespace EvlaVia.Configuration.ERP.P21Cloud.OrderOptions.OrderProcessing
{
    public class ShipmentProcessing
    {
        /// <summary>
        /// These keys carry the P21Cloud prefix. The dynamic-document string has no prefix and
        /// matches the one in the Prinetra ShipmentProcessing class.
        /// </summary>
        string IsUpdateNotesIndexP21CloudPropName = "P21CloudOrderProcessingShippingWindowIsUpdateNotesIndexForMultiOrderShipment";
        string IsAllowInvoicedPickTicketsToShipPropName = "P21CloudOrderProcessingShippingWindowAllowInvoicedPickTicketsToShip";
        string DynamicDocumentModeSwitchingPropName = "OrderProcessingShipmentProcessingDynamicDocumentModeSwitching";

        public bool IsUpdateNotesIndex
        {
            get
            {
                // The fallback "" makes an unset key false. "True" from the setter matches after
                // ToLower, while "1" or "yes" read false.
                string keyValue = Config.GetKeyValue(IsUpdateNotesIndexP21CloudPropName, "");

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
                // Writes bool.ToString, so the stored text is always "True" or "False".
                Config.SetKeyValue(IsUpdateNotesIndexP21CloudPropName, value.ToString(), false);
            }
        }

        public bool IsAllowInvoicedPickTicketsToShip
        {
            get
            {
                // Same rule as IsUpdateNotesIndex, under the invoiced-pick-tickets key.
                string keyValue = Config.GetKeyValue(IsAllowInvoicedPickTicketsToShipPropName, "");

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
                Config.SetKeyValue(IsAllowInvoicedPickTicketsToShipPropName, value.ToString(), false);
            }
        }

    }
}
