/*
 * Holds PurolatorC NAFTA document rules and producer details as strings under fixed Config keys,
 * each read with an empty fallback and written unchanged.
 */
namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.InternationalDocuments
{
    public class NAFTA
    {
        private string ProduceNAFTAIfPropName = "PurolatorCInternationalDocumentsNAFTAProduceNAFTAIf";
        /// <summary>
        /// Condition text is kept as saved; nothing here decides whether the document is produced.
        /// </summary>
        public string ProduceNAFTAIf
        {
            get
            {
                return Config.GetKeyValue(ProduceNAFTAIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(ProduceNAFTAIfPropName, value);
            }
        }

        /// <summary>
        /// This key begins with Purolator rather than PurolatorC, unlike its neighbours. Values
        /// saved earlier are found only under this exact string, so changing it would hide them.
        /// </summary>
        private string GoodsQualifyForNAFTAIfPropName = "PurolatorInternationalDocumentsNAFTAGoodsQualifyForNAFTAIf";
        public string GoodsQualifyForNAFTAIf
        {
            get
            {
                return Config.GetKeyValue(GoodsQualifyForNAFTAIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(GoodsQualifyForNAFTAIfPropName, value);
            }
        }

        private string ProducerDocumentPropName = "PurolatorCInternationalDocumentsNAFTAProducerDocument";
        public string ProducerDocument
        {
            get
            {
                return Config.GetKeyValue(ProducerDocumentPropName, "");
            }
            set
            {
                Config.SetKeyValue(ProducerDocumentPropName, value);
            }
        }

        private string ProducerCodePropName = "PurolatorCInternationalDocumentsNAFTAProducerCode";
        /// <summary>
        /// Stored independently of ProducerDocument; setting one leaves the other unchanged.
        /// </summary>
        public string ProducerCode
        {
            get
            {
                return Config.GetKeyValue(ProducerCodePropName, "");
            }
            set
            {
                Config.SetKeyValue(ProducerCodePropName, value);
            }
        }

        private string PreferenceCriterionPropName = "PurolatorCInternationalDocumentsNAFTAPreferenceCriterion";
        /// <summary>
        /// Saved as given, with no check against allowed values.
        /// </summary>
        public string PreferenceCriterion
        {
            get
            {
                return Config.GetKeyValue(PreferenceCriterionPropName, "");
            }
            set
            {
                Config.SetKeyValue(PreferenceCriterionPropName, value);
            }
        }
    }
}
