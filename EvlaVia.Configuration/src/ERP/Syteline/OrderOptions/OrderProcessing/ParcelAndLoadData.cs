using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syteline.OrderOptions.OrderProcessing
{
    public partial class ParcelAndLoadData
    {
        public string CreatedBy
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataCreatedBy", ""); }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataCreatedBy", value, false); }
        }

        public string EdiOrderIf
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataEdiOrderIf", ""); }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataEdiOrderIf", value, false); }
        }

        public bool IsFixedCreatedBy
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsFixedCreatedBy", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsFixedCreatedBy", value.ToString(), false); }
        }

        public bool IsFixedUpdatedBy
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsFixedUpdatedBy", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsFixedUpdatedBy", value.ToString(), false); }
        }

        public bool IsIncludeTrackingUrl
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsIncludeTrackingUrl", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsIncludeTrackingUrl", value.ToString(), false); }
        }

        public bool IsInsertBolData
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsInsertBolData", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsInsertBolData", value.ToString(), false); }
        }

        public bool IsInsertEdiBolRecords
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsInsertEdiBolRecords", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsInsertEdiBolRecords", value.ToString(), false); }
        }

        public bool IsInsertShipmentDetailsAsOrderNotes
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsInsertShipmentDetailsAsOrderNotes", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsInsertShipmentDetailsAsOrderNotes", value.ToString(), false); }
        }

        public bool IsInsertUpdateShipment
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsInsertUpdateShipment", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsInsertUpdateShipment", value.ToString(), false); }
        }

        public bool IsProNumber
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsProNumber", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsProNumber", value.ToString(), false); }
        }

        public bool IsQtyPackages
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsQtyPackages", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsQtyPackages", value.ToString(), false); }
        }

        public bool IsShipDate
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsShipDate", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsShipDate", value.ToString(), false); }
        }

        public bool IsTrackingNumber
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsTrackingNumber", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsTrackingNumber", value.ToString(), false); }
        }

        public bool IsTrackingUrl
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsTrackingUrl", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsTrackingUrl", value.ToString(), false); }
        }

        public bool IsUpdateCoShip_PickPackShip
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsUpdateCoShip_PickPackShip", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsUpdateCoShip_PickPackShip", value.ToString(), false); }
        }

        public bool IsUtilizeOrderQty
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsUtilizeOrderQty", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsUtilizeOrderQty", value.ToString(), false); }
        }

        public bool IsWeight
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsWeight", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataIsWeight", value.ToString(), false); }
        }

        public string NoteHeaderToken
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataNoteHeaderToken", ""); }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataNoteHeaderToken", value, false); }
        }

        public string NoteType
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataNoteType", ""); }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataNoteType", value, false); }
        }

        public string ParcelExceeds
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataParcelExceeds", ""); }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataParcelExceeds", value, false); }
        }

        public string PickedStateIf
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataPickedStateIf", ""); }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataPickedStateIf", value, false); }
        }

        public string UpdatedBy
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataUpdatedBy", ""); }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataUpdatedBy", value, false); }
        }

        public bool isInsertDataCollection
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataisInsertDataCollection", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataisInsertDataCollection", value.ToString(), false); }
        }

        public bool isInsertDataCollectionPickPackShip
        {
            get { return Config.GetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataisInsertDataCollectionPickPackShip", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SytelineOrderOptionsOrderProcessingParcelAndLoadDataisInsertDataCollectionPickPackShip", value.ToString(), false); }
        }
    }
}
