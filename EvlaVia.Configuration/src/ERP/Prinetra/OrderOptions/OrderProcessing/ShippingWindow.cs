/*
 * Stores five Prinetra shipping-window settings through Config: four on/off flags and a window
 * title. Each property reads or writes its own key on every access, so the object caches nothing
 * and a change saved through one instance shows up on the next read from any other. The flags are
 * kept as text, and every getter turns them back into bools with the same test.
 */
using System;

namespace EvlaVia.Configuration.ERP.Prinetra.OrderOptions.OrderProcessing
{
    public class ShippingWindow
    {
        /// <summary>
        /// Each key carries the Prinetra prefix, which keeps these values apart from the P21Cloud
        /// keys for the same options.
        /// </summary>
        string BeginTransactionsInShipmentTabPropName = "PrinetraOrderProcessingShippingWindowBeginTransactionsInShipmentTab";
        string UpdatePickTicketPropName = "PrinetraOrderProcessingShippingWindowUpdatePickTicket";
        string ClearRecordInShipmentTabPropName = "PrinetraOrderProcessingShippingWindowClearRecordInShipmentTab";
        string CompleteTransactionsInShipmentTabPropName = "PrinetraOrderProcessingShippingWindowCompleteTransactionsInShipmentTab";

        string PrinetraWindowTitlePropName = "PrinetraOrderProcessingShippingWindowPrinetraWindowTitle";

        public bool IsBeginTransactionsInShipmentTab
        {
            get
            {
                // The fallback "" makes an unset key read false. Only text equal to "true" after
                // ToLower counts as on: "True" (what the setter writes) and "TRUE" give true,
                // while "1", "yes" or " true " with spaces give false.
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
                // bool.ToString writes "True" or "False", which the getter's lowercase comparison
                // reads back correctly.
                Config.SetKeyValue(BeginTransactionsInShipmentTabPropName, value.ToString(), false);
            }
        }

        public bool IsUpdatePickTicket
        {
            get
            {
                // Same blank-means-false, "true"-means-on rule as above, under the pick-ticket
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
                // Same rule again; an unset key leaves clearing off.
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
                // Same rule; this flag is off until "True" is saved under its key.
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

        /// <summary>
        /// A plain text setting, read back as an empty string when unset.
        /// </summary>
        public string PrinetraWindowTitle
        {
            get
            {
                return Config.GetKeyValue(PrinetraWindowTitlePropName, "");
            }
            set
            {
                // value.ToString() on a string returns the same text, so the title is stored
                // exactly as given.
                Config.SetKeyValue(PrinetraWindowTitlePropName, value.ToString(), false);
            }
        }

    }
}
