using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Carrier.SpeeDeePortal.GeneralSetup;
using EvlaVia.Configuration.Carrier.SpeeDeePortal.SpecialService;

namespace EvlaVia.Configuration.Carrier.SpeeDeePortal
{
    public partial class SpeeDeePortalConfig
    {
        public SpeeDeePortalConfig()
        {
            GeneralSetup = new GeneralSetupConfig();
            SpecialService = new SpecialServiceConfig();
        }

        public GeneralSetupConfig GeneralSetup { get; set; }

        public SpecialServiceConfig SpecialService { get; set; }
    }
}
