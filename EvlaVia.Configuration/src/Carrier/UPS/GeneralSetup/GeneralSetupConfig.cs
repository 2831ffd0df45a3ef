using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.GeneralSetup
{
    public partial class GeneralSetupConfig
    {
        public GeneralSetupConfig()
        {
            Accounts = new Accounts();
            AdditionalFields = new AdditionalFields();
            Profiles = new Profiles();
            UPSFreight = new UPSFreight();
        }

        public Accounts Accounts { get; set; }

        public AdditionalFields AdditionalFields { get; set; }

        public Profiles Profiles { get; set; }

        public UPSFreight UPSFreight { get; set; }
    }
}
