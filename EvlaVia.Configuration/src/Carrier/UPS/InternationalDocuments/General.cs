using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.InternationalDocuments
{
    public partial class General
    {
        public string AdditionalComments
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsGeneralAdditionalComments", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsGeneralAdditionalComments", value, false); }
        }

        public string DescOfGoods
        {
            get { return Config.GetKeyValue("UPSInternationalDocumentsGeneralDescOfGoods", ""); }
            set { Config.SetKeyValue("UPSInternationalDocumentsGeneralDescOfGoods", value, false); }
        }
    }
}
