using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Brironix.FreightCharges
{
    public partial class FreightChargeCodeIdentification
    {
        public string AssignedOrderFreightChargeCode
        {
            get { return Config.GetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationAssignedOrderFreightChargeCode", ""); }
            set { Config.SetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationAssignedOrderFreightChargeCode", value, false); }
        }

        public string AssignedShipmentFreightChargeCode
        {
            get { return Config.GetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationAssignedShipmentFreightChargeCode", ""); }
            set { Config.SetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationAssignedShipmentFreightChargeCode", value, false); }
        }

        public bool IsFixedAssignedOrderFreightChargeCode
        {
            get { return Config.GetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationIsFixedAssignedOrderFreightChargeCode", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationIsFixedAssignedOrderFreightChargeCode", value.ToString(), false); }
        }

        public bool IsFixedAssignedShipmentFreightChargeCode
        {
            get { return Config.GetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationIsFixedAssignedShipmentFreightChargeCode", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationIsFixedAssignedShipmentFreightChargeCode", value.ToString(), false); }
        }

        public string OrderFreightChargeCode
        {
            get { return Config.GetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationOrderFreightChargeCode", ""); }
            set { Config.SetKeyValue("BrironixFreightChargesFreightChargeCodeIdentificationOrderFreightChargeCode", value, false); }
        }
    }
}
