using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.InternationalDocuments
{
    public partial class EEIGoods
    {
        public string GrossWeight
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIGoodsGrossWeight", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIGoodsGrossWeight", value, false); }
        }

        public string GrossWeightUOM
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIGoodsGrossWeightUOM", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIGoodsGrossWeightUOM", value, false); }
        }

        public string ScheduleBNumber
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIGoodsScheduleBNumber", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIGoodsScheduleBNumber", value, false); }
        }

        public string UOM
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIGoodsUOM", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIGoodsUOM", value, false); }
        }

        public string Units
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIGoodsUnits", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIGoodsUnits", value, false); }
        }
    }
}
