/*
 * Exposes six FedEx NAFTA settings, all as text, read from and written to the shared Config key
 * store on every access. Nothing is parsed here, so even the values whose names end in If are
 * handed back exactly as Config returns them.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments
{
    public class NAFTA
    {
        private String ProduceNAFTAIfPropName = "FedExInternationalDocumentsNAFTAProduceNAFTAIf";
        public String ProduceNAFTAIf
        {
            // An unset key yields an empty string; callers decide what the text means.
            get { return EvlaVia.Configuration.Config.GetKeyValue(ProduceNAFTAIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(ProduceNAFTAIfPropName, value, false); }
        }

        private String GoodsQualifyForNAFTAIfPropName = "FedExInternationalDocumentsNAFTAGoodsQualifyForNAFTAIf";
        public String GoodsQualifyForNAFTAIf
        {
            // Empty default when nothing was saved.
            get { return EvlaVia.Configuration.Config.GetKeyValue(GoodsQualifyForNAFTAIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(GoodsQualifyForNAFTAIfPropName, value, false); }
        }

        private String ProducerDocumentPropName = "FedExInternationalDocumentsNAFTAProducerDocument";
        public String ProducerDocument
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(ProducerDocumentPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(ProducerDocumentPropName, value, false); }
        }

        private String ProducerCodePropName = "FedExInternationalDocumentsNAFTAProducerCode";
        public String ProducerCode
        {
            // Passed through in both directions without checks.
            get { return EvlaVia.Configuration.Config.GetKeyValue(ProducerCodePropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(ProducerCodePropName, value, false); }
        }

        private String PreferenceCriterionPropName = "FedExInternationalDocumentsNAFTAPreferenceCriterion";
        public String PreferenceCriterion
        {
            // Empty by default; no set of allowed values is enforced here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(PreferenceCriterionPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(PreferenceCriterionPropName, value, false); }
        }

        private String NetCostPropName = "FedExInternationalDocumentsNAFTANetCost";
        /// <summary>
        /// Cost is kept as text and not parsed as a number, so "12.50" and "abc" are stored alike.
        /// </summary>
        public String NetCost
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(NetCostPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(NetCostPropName, value, false); }
        }
    }
}
