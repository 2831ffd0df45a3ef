using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.FreightCharges
{
    public partial class FreightChargesConfig
    {
        public FreightChargesConfig()
        {
            FreeFreight = new FreeFreight();
            FreightLine = new FreightLine();
            MultiOrderShipmentsAndLineTypes = new MultiOrderShipmentsAndLineTypes();
        }

        public FreeFreight FreeFreight { get; set; }

        public FreightLine FreightLine { get; set; }

        public MultiOrderShipmentsAndLineTypes MultiOrderShipmentsAndLineTypes { get; set; }
    }
}
