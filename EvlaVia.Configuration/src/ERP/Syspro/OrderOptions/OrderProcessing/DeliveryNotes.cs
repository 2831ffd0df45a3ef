using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.OrderProcessing
{
    public partial class DeliveryNotes
    {
        public string DontAdvanceStatusTo8
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesDontAdvanceStatusTo8", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesDontAdvanceStatusTo8", value, false); }
        }

        public bool IsAllowShipmentProcessingFromStatus1
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsAllowShipmentProcessingFromStatus1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsAllowShipmentProcessingFromStatus1", value.ToString(), false); }
        }

        public bool IsAllowShipmentProcessingFromStatus3
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsAllowShipmentProcessingFromStatus3", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsAllowShipmentProcessingFromStatus3", value.ToString(), false); }
        }

        public bool IsAllowShipmentProcessingFromStatus8
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsAllowShipmentProcessingFromStatus8", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsAllowShipmentProcessingFromStatus8", value.ToString(), false); }
        }

        public bool IsDynamicDocumentModeSwitching
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsDynamicDocumentModeSwitching", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsDynamicDocumentModeSwitching", value.ToString(), false); }
        }

        public bool IsUpdateEntInvoiceDateWithShipmentDate
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsUpdateEntInvoiceDateWithShipmentDate", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsUpdateEntInvoiceDateWithShipmentDate", value.ToString(), false); }
        }

        public bool IsUpdateMLineShipDateInSorDetail
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsUpdateMLineShipDateInSorDetail", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsUpdateMLineShipDateInSorDetail", value.ToString(), false); }
        }

        public bool IsUpdateReqShipDateWithShipmentDate
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsUpdateReqShipDateWithShipmentDate", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesIsUpdateReqShipDateWithShipmentDate", value.ToString(), false); }
        }

        public string OrderNumberCharacterPadding
        {
            get { return Config.GetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesOrderNumberCharacterPadding", ""); }
            set { Config.SetKeyValue("SysproOrderOptionsOrderProcessingDeliveryNotesOrderNumberCharacterPadding", value, false); }
        }
    }
}
