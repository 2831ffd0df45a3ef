using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.OrderProcessing
{
    public partial class DispatchNotes
    {
        public string DontAdvanceStatusTo7
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDispatchNotesDontAdvanceStatusTo7", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDispatchNotesDontAdvanceStatusTo7", value, false); }
        }

        public bool IsAllowShipmentProcessingFromStatus7
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDispatchNotesIsAllowShipmentProcessingFromStatus7", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDispatchNotesIsAllowShipmentProcessingFromStatus7", value.ToString(), false); }
        }

        public bool IsUpdateActualDeliveryDateWithShipDate
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDispatchNotesIsUpdateActualDeliveryDateWithShipDate", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDispatchNotesIsUpdateActualDeliveryDateWithShipDate", value.ToString(), false); }
        }

        public string OrderNumberCharacterPadding
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDispatchNotesOrderNumberCharacterPadding", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDispatchNotesOrderNumberCharacterPadding", value, false); }
        }
    }
}
