/*
 * Stores the P21Cloud shipping-window settings through Config: four on/off flags and a window
 * title. The shape matches the Prinetra ShippingWindow, but the keys differ, so the two ERPs keep
 * independent values. Each property goes to Config on every access; no state lives in the object.
 */
using System;

namespace EvlaVia.Configuration.ERP.P21Cloud.OrderOptions.OrderProcessing
{
    public class ShippingWindow
    {
        /// <summary>
        /// The P21Cloud prefix on every key keeps these settings from sharing storage with the
        /// Prinetra copies.
        /// </summary>
        string BeginTransactionsInShipmentTabPropName = "P21CloudOrderProcessingShippingWindowBeginTransactionsInShipmentTab";
        string UpdatePickTicketPropName = "P21CloudOrderProcessingShippingWindowUpdatePickTicket";
        string ClearRecordInShipmentTabPropName = "P21CloudOrderProcessingShippingWindowClearRecordInShipmentTab";
        string CompleteTransactionsInShipmentTabPropName = "P21CloudOrderProcessingShippingWindowCompleteTransactionsInShipmentTab";

        string P21CloudWindowTitlePropName = "P21CloudOrderProcessingShippingWindowP21CloudWindowTitle";

        public bool IsBeginTransactionsInShipmentTab
        {
            get
            {
                // An unset key reads false through the fallback "". Text counts as on only when it
                // equals "true" after ToLower: "True" and "TRUE" are on, while "1", "yes" or
                // padded text are off.
                string keyValue = Config.GetKeyValue(BeginTransactionsInShipmentTabPropName, "");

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
                // The saved text is "True" or "False", which the getter's lowercase test accepts.
                Config.SetKeyValue(BeginTransactionsInShipmentTabPropName, value.ToString(), false);
            }
        }

        public bool IsUpdatePickTicket
        {
            get
            {
                // Same parsing rule as IsBeginTransactionsInShipmentTab, under the pick-ticket
                // key.
                string keyValue = Config.GetKeyValue(UpdatePickTicketPropName, "");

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
                Config.SetKeyValue(UpdatePickTicketPropName, value.ToString(), false);
            }
        }

        public bool IsClearRecordInShipmentTab
        {
            get
            {
                // Same rule; a missing key leaves clearing off.
                string keyValue = Config.GetKeyValue(ClearRecordInShipmentTabPropName, "");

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
                Config.SetKeyValue(ClearRecordInShipmentTabPropName, value.ToString(), false);
            }
        }

        public bool IsCompleteTransactionsInShipmentTab
        {
            get
            {
                // Same rule; completing transactions stays off until "True" is stored.
                string keyValue = Config.GetKeyValue(CompleteTransactionsInShipmentTabPropName, "");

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
                Config.SetKeyValue(CompleteTransactionsInShipmentTabPropName, value.ToString(), false);
            }
        }

        public string P21CloudWindowTitle
        {
            get
            {
                // A text setting that reads as an empty string when unset.
                return Config.GetKeyValue(P21CloudWindowTitlePropName, "");
            }
            set
            {
                // ToString on a string returns the same text, so the title is saved unchanged.
                Config.SetKeyValue(P21CloudWindowTitlePropName, value.ToString(), false);
            }
        }
    }
}
