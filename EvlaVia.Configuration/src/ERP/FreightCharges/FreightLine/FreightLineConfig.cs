using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.FreightCharges.FreightLine
{
    public partial class FreightLineConfig
    {
        public string ERPFreightCharge
        {
            get { return Config.GetKeyValue("FreightChargesFreightLineERPFreightCharge", ""); }
            set { Config.SetKeyValue("FreightChargesFreightLineERPFreightCharge", value, false); }
        }

        public string ERPFreightCost
        {
            get { return Config.GetKeyValue("FreightChargesFreightLineERPFreightCost", ""); }
            set { Config.SetKeyValue("FreightChargesFreightLineERPFreightCost", value, false); }
        }

        public bool IsERPFreightCharge
        {
            get { return Config.GetKeyValue("FreightChargesFreightLineIsERPFreightCharge", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FreightChargesFreightLineIsERPFreightCharge", value.ToString(), false); }
        }

        public bool IsERPFreightCost
        {
            get { return Config.GetKeyValue("FreightChargesFreightLineIsERPFreightCost", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FreightChargesFreightLineIsERPFreightCost", value.ToString(), false); }
        }
    }
}
