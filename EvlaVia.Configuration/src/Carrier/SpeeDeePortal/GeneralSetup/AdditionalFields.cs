using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.SpeeDeePortal.GeneralSetup
{
    public partial class AdditionalFields
    {
        public string DeliveryNotes
        {
            get { return Config.GetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsDeliveryNotes", ""); }
            set { Config.SetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsDeliveryNotes", value, false); }
        }

        public bool IsFixedDeliveryNotes
        {
            get { return Config.GetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsIsFixedDeliveryNotes", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsIsFixedDeliveryNotes", value.ToString(), false); }
        }

        public bool IsFixedReference1
        {
            get { return Config.GetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsIsFixedReference1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsIsFixedReference1", value.ToString(), false); }
        }

        public bool IsFixedReference3
        {
            get { return Config.GetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsIsFixedReference3", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsIsFixedReference3", value.ToString(), false); }
        }

        public string Reference1
        {
            get { return Config.GetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsReference1", ""); }
            set { Config.SetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsReference1", value, false); }
        }

        public string Reference3
        {
            get { return Config.GetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsReference3", ""); }
            set { Config.SetKeyValue("SpeeDeePortalGeneralSetupAdditionalFieldsReference3", value, false); }
        }
    }
}
