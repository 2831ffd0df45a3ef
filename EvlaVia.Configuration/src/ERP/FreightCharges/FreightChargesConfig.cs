using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.FreightCharges.FreeFreight;
using EvlaVia.Configuration.ERP.FreightCharges.FreightLine;
using EvlaVia.Configuration.ERP.FreightCharges.HandlingCharges;
using EvlaVia.Configuration.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes;

namespace EvlaVia.Configuration.ERP.FreightCharges
{
    public partial class FreightChargesConfig
    {
        public FreightChargesConfig()
        {
            FreeFreight = new FreeFreightConfig();
            FreightLine = new FreightLineConfig();
            HandlingCharges = new HandlingChargesConfig();
            MultiOrderShipmentsAndLineTypes = new MultiOrderShipmentsAndLineTypesConfig();
        }

        public FreeFreightConfig FreeFreight { get; set; }

        public FreightLineConfig FreightLine { get; set; }

        public HandlingChargesConfig HandlingCharges { get; set; }

        public MultiOrderShipmentsAndLineTypesConfig MultiOrderShipmentsAndLineTypes { get; set; }
    }
}
