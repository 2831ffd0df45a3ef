using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.GeneralSetup
{
    public partial class AdditionalFields
    {
        public bool IsFixedReference1
        {
            get { return Config.GetKeyValue("UPSGeneralSetupAdditionalFieldsIsFixedReference1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSGeneralSetupAdditionalFieldsIsFixedReference1", value.ToString(), false); }
        }

        public bool IsFixedReference2
        {
            get { return Config.GetKeyValue("UPSGeneralSetupAdditionalFieldsIsFixedReference2", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSGeneralSetupAdditionalFieldsIsFixedReference2", value.ToString(), false); }
        }

        public bool IsFixedShipmentSpecialInst
        {
            get { return Config.GetKeyValue("UPSGeneralSetupAdditionalFieldsIsFixedShipmentSpecialInst", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSGeneralSetupAdditionalFieldsIsFixedShipmentSpecialInst", value.ToString(), false); }
        }

        public string Reference1
        {
            get { return Config.GetKeyValue("UPSGeneralSetupAdditionalFieldsReference1", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupAdditionalFieldsReference1", value, false); }
        }

        public string Reference2
        {
            get { return Config.GetKeyValue("UPSGeneralSetupAdditionalFieldsReference2", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupAdditionalFieldsReference2", value, false); }
        }

        public string ShipmentSpecialInst
        {
            get { return Config.GetKeyValue("UPSGeneralSetupAdditionalFieldsShipmentSpecialInst", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupAdditionalFieldsShipmentSpecialInst", value, false); }
        }
    }
}
