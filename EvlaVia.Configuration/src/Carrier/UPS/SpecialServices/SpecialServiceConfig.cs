using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.SpecialServices
{
    public partial class SpecialServiceConfig
    {
        public SpecialServiceConfig()
        {
            CODTerms = new CODTerms();
            DeclaredValue = new DeclaredValue();
            FreightPaymentTerms = new FreightPaymentTerms();
            General = new General();
        }

        public CODTerms CODTerms { get; set; }

        public DeclaredValue DeclaredValue { get; set; }

        public FreightPaymentTerms FreightPaymentTerms { get; set; }

        public General General { get; set; }
    }
}
