/*
 * Stores how P21Cloud shipment data is reported: a report type and several text fields. Each is a
 * string kept under its own Config key and read back on every access, with nothing cached in the
 * object.
 */
using EvlaVia.Common.Enums;
using System;

namespace EvlaVia.Configuration.ERP.P21Cloud.OrderOptions.OrderProcessing
{
    public class ShipmentDataReporting
    {
        /// <summary>
        /// These keys carry no ERP prefix, unlike the flag keys in the neighboring classes.
        /// </summary>
        string TypePropName = "OrderProcessingShipmentDataReportingType";
        string ShipDatePropName = "OrderProcessingShipmentDataReportingShipDate";
        string CarrierServicePropName = "OrderProcessingShipmentDataReportingCarrierService";
        string TotalWeightPropName = "OrderProcessingShipmentDataReportingTotalWeight";
        string QtyParcelsPalletsPropName = "OrderProcessingShipmentDataReportingQtyParcelsPallets";
        string MultiPickTicketMessagePropName = "OrderProcessingShipmentDataReportingMultiPickTicketMessage";

        public string Type
        {
            get
            {
                // When the fallback applies, the type reads as the name of
                // ShipmentDataReportingType.Disabled. The stored text is not parsed or checked
                // here, so callers get whatever was saved.
                return Config.GetKeyValue(TypePropName, ShipmentDataReportingType.Disabled.ToString());
            }
            set
            {
                Config.SetKeyValue(TypePropName, value, false);
            }
        }
        public string ShipDate
        {
            get
            {
                // This and the following fields are free text, stored exactly as given and
                // returned as "" when unset. Nothing here checks their format.
                return Config.GetKeyValue(ShipDatePropName, "");
            }
            set
            {
                Config.SetKeyValue(ShipDatePropName, value, false);
            }
        }
        public string CarrierService
        {
            get
            {
                return Config.GetKeyValue(CarrierServicePropName, "");
            }
            set
            {
                Config.SetKeyValue(CarrierServicePropName, value, false);
            }
        }
        public string TotalWeight
        {
            get
            {
                return Config.GetKeyValue(TotalWeightPropName, "");
            }
            set
            {
                Config.SetKeyValue(TotalWeightPropName, value, false);
            }
        }
        public string QtyParcelsPallets
        {
            get
            {
                return Config.GetKeyValue(QtyParcelsPalletsPropName, "");
            }
            set
            {
                Config.SetKeyValue(QtyParcelsPalletsPropName, value, false);
            }
        }
        public string MultiPickTicketMessage
        {
            get
            {
                return Config.GetKeyValue(MultiPickTicketMessagePropName, "");
            }
            set
            {
                Config.SetKeyValue(MultiPickTicketMessagePropName, value, false);
            }
        }

    }
}
