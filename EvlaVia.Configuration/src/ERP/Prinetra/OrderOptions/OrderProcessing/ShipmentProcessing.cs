/*
 * Holds four Prinetra shipment-processing flags. Each is stored as text in Config and read back
 * with the same blank-means-false, "true"-means-on test. Every read and write goes straight to
 * Config, so the object keeps no state of its own.
 */
using System;

namespace EvlaVia.Configuration.ERP.Prinetra.OrderOptions.OrderProcessing
{
    public class ShipmentProcessing
    {
        /// <summary>
        /// Three of these keys carry the Prinetra prefix. The dynamic-document key has no prefix
        /// and is the same string the P21Cloud ShipmentProcessing class declares.
        /// </summary>
        string IsUpdateNotesIndexPropName = "PrinetraOrderProcessingShippingWindowIsUpdateNotesIndexForMultiOrderShipment";
        string IsAllowInvoicedPickTicketsToShipPropName = "PrinetraOrderProcessingShippingWindowAllowInvoicedPickTicketsToShip";
        string DynamicDocumentModeSwitchingPropName = "OrderProcessingShipmentProcessingDynamicDocumentModeSwitching";
        string IsAllowCompletedTransfersToShipPropName = "PrinetraOrderProcessingShippingWindowAllowCompletedTransfersToShip";

        public bool IsUpdateNotesIndex
        {
            get
            {
                // The fallback "" makes an unset key false. "True", as the setter writes it,
                // matches after ToLower, while "1" or "yes" read false.
                string keyValue = Config.GetKeyValue(IsUpdateNotesIndexPropName, "");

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
                // Stores "True" or "False", which matches the getter's lowercase test.
                Config.SetKeyValue(IsUpdateNotesIndexPropName, value.ToString(), false);
            }
        }

        public bool IsAllowInvoicedPickTicketsToShip
        {
            get
            {
                // Same rule under the invoiced-pick-tickets key; this is off unless "true" in some
                // case is stored.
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

        public bool IsAllowCompletedTransfersToShip
        {
            get
            {
                // Same rule; completed transfers are off until the key holds "true".
                string keyValue = Config.GetKeyValue(IsAllowCompletedTransfersToShipPropName, "");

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
                Config.SetKeyValue(IsAllowCompletedTransfersToShipPropName, value.ToString(), false);
            }
        }

        public bool IsDynamicDocumentModeSwitching
        {
            get
            {
                // The key carries no ERP prefix, so this flag is not kept apart per ERP the way
                // the other three are.
                string keyValue = Config.GetKeyValue(DynamicDocumentModeSwitchingPropName, "");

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
                // Unlike the other setters shown, this one passes true as the last argument to
                // Config.SetKeyValue.
                Config.SetKeyValue(DynamicDocumentModeSwitchingPropName, value.ToString(), true);
            }
        }

    }
}
