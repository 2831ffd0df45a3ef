using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.InternationalDocuments
{
    public partial class EEIHeader1
    {
        public string FillingMethod
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIHeader1FillingMethod", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIHeader1FillingMethod", value, false); }
        }

        public bool IsPrintGoodsOnEEI
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIHeader1IsPrintGoodsOnEEI", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIHeader1IsPrintGoodsOnEEI", value.ToString(), false); }
        }

        public bool IsRoutedTransaction
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIHeader1IsRoutedTransaction", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIHeader1IsRoutedTransaction", value.ToString(), false); }
        }

        public string PartiesToTransaction
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsEEIHeader1PartiesToTransaction", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsEEIHeader1PartiesToTransaction", value, false); }
        }
    }
}
