using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.Syspro.FreightCharges;
using EvlaVia.Configuration.ERP.Syspro.OrderOptions;
using EvlaVia.Configuration.Helpers;

namespace EvlaVia.Configuration.ERP.Syspro
{
    public partial class SysproConfig : DbHelper
    {
        public SysproConfig()
        {
            FreightCharges = new FreightChargesConfig();
            OrderOptions = new OrderOptionsConfig();
        }

        public FreightChargesConfig FreightCharges { get; set; }

        public OrderOptionsConfig OrderOptions { get; set; }

        public SysproVersions Version
        {
            get { return Enum.TryParse(Config.GetKeyValue("SysproVersion", ""), out SysproVersions value) ? value : default(SysproVersions); }
            set { Config.SetKeyValue("SysproVersion", value.ToString(), false); }
        }
    }
}
