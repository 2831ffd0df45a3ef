/*
 * Holds the freight carrier's trade-agreement certificate defaults as five text settings in the
 * shared key-value store. Each is read and written unchanged on every access, with no fallback
 * argument.
 */
namespace EvlaVia.Configuration.Carrier.LTL.International
{
    public class NAFTA
    {
        private string ProduceNAFTAIfPropName = "LTLInternationalDocumentsNAFTAProduceNAFTAIf";
        private string GoodsQualifyForNAFTAIfPropName = "LTLInternationalDocumentsNAFTAGoodsQualifyForNAFTAIf";
        private string ProducerDocumentPropName = "LTLInternationalDocumentsNAFTAProducerDocument";
        private string ProducerCodePropName = "LTLInternationalDocumentsNAFTAProducerCode";
        private string PreferenceCriterionPropName = "LTLInternationalDocumentsNAFTAPreferenceCriterion";
        /// <summary>
        /// The two settings ending in 'If' are free text, not flags. Nothing here parses them to
        /// true or false, so callers receive exactly what was stored.
        /// </summary>
        public string ProduceNAFTAIf
        {
            get { return Config.GetKeyValue(ProduceNAFTAIfPropName, ""); }
            set { Config.SetKeyValue(ProduceNAFTAIfPropName, value); }
        }

        public string GoodsQualifyForNAFTAIf
        {
            get { return Config.GetKeyValue(GoodsQualifyForNAFTAIfPropName, ""); }
            set { Config.SetKeyValue(GoodsQualifyForNAFTAIfPropName, value); }
        }

        public string ProducerDocument
        {
            get { return Config.GetKeyValue(ProducerDocumentPropName, ""); }
            set { Config.SetKeyValue(ProducerDocumentPropName, value); }
        }

        public string ProducerCode
        {
            get { return Config.GetKeyValue(ProducerCodePropName, ""); }
            set { Config.SetKeyValue(ProducerCodePropName, value); }
        }

        /// <summary>
        /// No validation happens here. Any string, including an empty one, is stored as given.
        /// </summary>
        public string PreferenceCriterion
        {
            get { return Config.GetKeyValue(PreferenceCriterionPropName, ""); }
            set { Config.SetKeyValue(PreferenceCriterionPropName, value); }
        }
    }
}
