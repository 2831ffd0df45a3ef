using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.GeneralSetup
{
    public partial class GeneralSetupConfig
    {
        public GeneralSetupConfig()
        {
            BillThirdPartyAddress = new BillThirdPartyAddress();
            PackingOptions = new PackingOptions();
            ShipTo = new ShipTo();
        }

        public BillThirdPartyAddress BillThirdPartyAddress { get; set; }

        public PackingOptions PackingOptions { get; set; }

        public ShipTo ShipTo { get; set; }

        public bool IsTurnOFFResultReporter
        {
            get { return Config.GetKeyValue("OrderOptionsGeneralSetupIsTurnOFFResultReporter", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsGeneralSetupIsTurnOFFResultReporter", value.ToString(), false); }
        }
    }
}
