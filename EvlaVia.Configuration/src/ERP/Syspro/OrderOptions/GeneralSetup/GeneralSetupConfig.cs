using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.OrderOptions.GeneralSetup
{
    public partial class GeneralSetupConfig
    {
        public GeneralSetupConfig()
        {
            BillThirdPartyAddress = new BillThirdPartyAddress();
            OrderTypes = new OrderTypes();
            PackingOptions = new PackingOptions();
        }

        public BillThirdPartyAddress BillThirdPartyAddress { get; set; }

        public OrderTypes OrderTypes { get; set; }

        public PackingOptions PackingOptions { get; set; }
    }
}
