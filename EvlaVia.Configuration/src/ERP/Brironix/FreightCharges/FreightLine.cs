using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Brironix.FreightCharges
{
    public partial class FreightLine
    {
        public string FreightCharge
        {
            get { return Config.GetKeyValue("BrironixFreightChargesFreightLineFreightCharge", ""); }
            set { Config.SetKeyValue("BrironixFreightChargesFreightLineFreightCharge", value, false); }
        }

        public bool IsFreightLineEvident
        {
            get { return Config.GetKeyValue("BrironixFreightChargesFreightLineIsFreightLineEvident", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("BrironixFreightChargesFreightLineIsFreightLineEvident", value.ToString(), false); }
        }

        public bool IsUpdateExisitngOrderFrieghtChargeIfOrderIsChosen
        {
            get { return Config.GetKeyValue("BrironixFreightChargesFreightLineIsUpdateExisitngOrderFrieghtChargeIfOrderIsChosen", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("BrironixFreightChargesFreightLineIsUpdateExisitngOrderFrieghtChargeIfOrderIsChosen", value.ToString(), false); }
        }
    }
}
