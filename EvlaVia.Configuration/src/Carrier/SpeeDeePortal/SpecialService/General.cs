using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.SpeeDeePortal.SpecialService
{
    public partial class General
    {
        public string AdultSignatureIf
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServicesGeneralAdultSignatureIf", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServicesGeneralAdultSignatureIf", value, false); }
        }

        public string DeclaredValueAmount
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServicesGeneralDeclaredValueAmount", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServicesGeneralDeclaredValueAmount", value, false); }
        }

        public string DeclaredValueIf
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServicesGeneralDeclaredValueIf", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServicesGeneralDeclaredValueIf", value, false); }
        }

        public string DirectSignatureIf
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServicesGeneralDirectSignatureIf", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServicesGeneralDirectSignatureIf", value, false); }
        }

        public string IndirectSignatureIf
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServicesGeneralIndirectSignatureIf", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServicesGeneralIndirectSignatureIf", value, false); }
        }
    }
}
