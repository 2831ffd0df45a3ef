using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.SpeeDeePortal.SpecialService
{
    public partial class SpecialServiceConfig
    {
        public SpecialServiceConfig()
        {
            General = new General();
        }

        public General General { get; set; }
    }
}
