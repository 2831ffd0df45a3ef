using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.SpeeDeePortal.SpecialService
{
    public partial class General
    {
        public string AdultSignatureIf
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServiceGeneralAdultSignatureIf", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServiceGeneralAdultSignatureIf", value, false); }
        }

        public string DeclaredValueAmount
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServiceGeneralDeclaredValueAmount", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServiceGeneralDeclaredValueAmount", value, false); }
        }

        public string DeclaredValueIf
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServiceGeneralDeclaredValueIf", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServiceGeneralDeclaredValueIf", value, false); }
        }

        public string DirectSignatureIf
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServiceGeneralDirectSignatureIf", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServiceGeneralDirectSignatureIf", value, false); }
        }

        public string IndirectSignatureIf
        {
            get { return Config.GetKeyValue("SpeeDeePortalSpecialServiceGeneralIndirectSignatureIf", ""); }
            set { Config.SetKeyValue("SpeeDeePortalSpecialServiceGeneralIndirectSignatureIf", value, false); }
        }
    }
}
