using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.InternationalDocuments
{
    public partial class NAFTA
    {
        public string GoodsQualifyForNAFTAIf
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsNAFTAGoodsQualifyForNAFTAIf", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsNAFTAGoodsQualifyForNAFTAIf", value, false); }
        }

        public string PreferenceCriterion
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsNAFTAPreferenceCriterion", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsNAFTAPreferenceCriterion", value, false); }
        }

        public string ProduceNAFTAIf
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsNAFTAProduceNAFTAIf", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsNAFTAProduceNAFTAIf", value, false); }
        }

        public string ProducerCode
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsNAFTAProducerCode", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsNAFTAProducerCode", value, false); }
        }

        public string ProducerDocument
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsNAFTAProducerDocument", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsNAFTAProducerDocument", value, false); }
        }
    }
}
