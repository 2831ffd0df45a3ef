/*
 * Stores FedEx EEI header settings in the shared Config key store: two text values, FillingMethod
 * and PartiesToTransaction, and two flags, one for printing goods on the EEI and one for a routed
 * transaction. Each access goes to Config with that property's key, so nothing is held in the
 * object.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments
{
    public class EEIHeader1
    {
        private String FillingMethodPropName = "FedExInternationalDocumentsEEIHeader1FillingMethod";
        public String FillingMethod
        {
            // Returns the empty default when unset.
            get { return EvlaVia.Configuration.Config.GetKeyValue(FillingMethodPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(FillingMethodPropName, value, false); }
        }

        private String PartiesToTransactionPropName = "FedExInternationalDocumentsEEIHeader1PartiesToTransaction";
        public String PartiesToTransaction
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(PartiesToTransactionPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(PartiesToTransactionPropName, value, false); }
        }

        private String PrintGoodsOnEEIPropName = "FedExInternationalDocumentsEEIHeader1PrintGoodsOnEEI";
        public bool IsPrintGoodsOnEEI
        {
            get
            {
                String PrintGoodsOnEEIData = EvlaVia.Configuration.Config.GetKeyValue(PrintGoodsOnEEIPropName, "");
                // Missing or whitespace text reads as false, so IsPrintGoodsOnEEI is false until
                // something is saved.
                if (String.IsNullOrWhiteSpace(PrintGoodsOnEEIData))
                {
                    return false;
                }
                else
                {
                    // The match is on lowercased text, so "True" from the setter and "TRUE" both
                    // give true; any other text gives false.
                    if (PrintGoodsOnEEIData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(PrintGoodsOnEEIPropName, value.ToString(), false); }
        }

        private String RoutedTransactionPropName = "FedExInternationalDocumentsEEIHeader1RoutedTransaction";
        public bool IsRoutedTransaction
        {
            get
            {
                String RoutedTransactionData = EvlaVia.Configuration.Config.GetKeyValue(RoutedTransactionPropName, "");
                // Same parsing as IsPrintGoodsOnEEI, under a separate key.
                if (String.IsNullOrWhiteSpace(RoutedTransactionData))
                {
                    return false;
                }
                else
                {
                    if (RoutedTransactionData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            // Saved as "True" or "False" by bool.ToString().
            set { EvlaVia.Configuration.Config.SetKeyValue(RoutedTransactionPropName, value.ToString(), false); }
        }
    }
}
