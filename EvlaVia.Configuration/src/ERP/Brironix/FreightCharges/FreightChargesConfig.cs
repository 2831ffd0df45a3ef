using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Brironix.FreightCharges
{
    public partial class FreightChargesConfig
    {
        public FreightChargesConfig()
        {
            FreightChargeCodeIdentification = new FreightChargeCodeIdentification();
            FreightLine = new FreightLine();
        }

        public FreightChargeCodeIdentification FreightChargeCodeIdentification { get; set; }

        public FreightLine FreightLine { get; set; }
    }
}
