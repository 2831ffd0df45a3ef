/*
 * Holds the generic carrier's trade-agreement certificate defaults as five text settings in the
 * shared key-value store. They sit under Generic-prefixed keys, separate from the freight
 * carrier's.
 */
namespace EvlaVia.Configuration.Carrier.Generic.International
{
    public class NAFTA
    {
        private string ProduceNAFTAIfPropName = "GenericInternationalDocumentsNAFTAProduceNAFTAIf";
        private string GoodsQualifyForNAFTAIfPropName = "GenericInternationalDocumentsNAFTAGoodsQualifyForNAFTAIf";
        private string ProducerDocumentPropName = "GenericInternationalDocumentsNAFTAProducerDocument";
        private string ProducerCodePropName = "GenericInternationalDocumentsNAFTAProducerCode";
        private string PreferenceCriterionPropName = "GenericInternationalDocumentsNAFTAPreferenceCriterion";

        /// <summary>
        /// Free text, not a flag. Nothing here parses it, so callers get exactly what was stored.
        /// </summary>
        public string ProduceNAFTAIf
        {
            get { return Config.GetKeyValue(ProduceNAFTAIfPropName, ""); }
            set { Config.SetKeyValue(ProduceNAFTAIfPropName, value); }
        }

        /// <summary>
        /// Also free text, returned just as stored with no conversion to a bool.
        /// </summary>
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

        public string PreferenceCriterion
        {
            get { return Config.GetKeyValue(PreferenceCriterionPropName, ""); }
            set { Config.SetKeyValue(PreferenceCriterionPropName, value); }
        }
    }
}
