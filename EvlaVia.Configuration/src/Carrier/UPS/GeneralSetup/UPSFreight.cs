using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.GeneralSetup
{
    public partial class UPSFreight
    {
        public string DeliveryInstructions
        {
            get { return Config.GetKeyValue("UPSGeneralSetupUPSFreightDeliveryInstructions", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupUPSFreightDeliveryInstructions", value, false); }
        }

        public string Description
        {
            get { return Config.GetKeyValue("UPSGeneralSetupUPSFreightDescription", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupUPSFreightDescription", value, false); }
        }

        public string FreightClass
        {
            get { return Config.GetKeyValue("UPSGeneralSetupUPSFreightFreightClass", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupUPSFreightFreightClass", value, false); }
        }

        public string HandlingInstructions
        {
            get { return Config.GetKeyValue("UPSGeneralSetupUPSFreightHandlingInstructions", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupUPSFreightHandlingInstructions", value, false); }
        }

        public bool IsFixedDeliveryInstructions
        {
            get { return Config.GetKeyValue("UPSGeneralSetupUPSFreightIsFixedDeliveryInstructions", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSGeneralSetupUPSFreightIsFixedDeliveryInstructions", value.ToString(), false); }
        }

        public bool IsFixedHandlingInstructions
        {
            get { return Config.GetKeyValue("UPSGeneralSetupUPSFreightIsFixedHandlingInstructions", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSGeneralSetupUPSFreightIsFixedHandlingInstructions", value.ToString(), false); }
        }

        public bool IsFixedPickUpInstructions
        {
            get { return Config.GetKeyValue("UPSGeneralSetupUPSFreightIsFixedPickUpInstructions", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("UPSGeneralSetupUPSFreightIsFixedPickUpInstructions", value.ToString(), false); }
        }

        public string NMFC
        {
            get { return Config.GetKeyValue("UPSGeneralSetupUPSFreightNMFC", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupUPSFreightNMFC", value, false); }
        }

        public string PickUpInstructions
        {
            get { return Config.GetKeyValue("UPSGeneralSetupUPSFreightPickUpInstructions", ""); }
            set { Config.SetKeyValue("UPSGeneralSetupUPSFreightPickUpInstructions", value, false); }
        }
    }
}
