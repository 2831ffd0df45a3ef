using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.ERP.EvlaViaCentral.CustomerReporting
{
    public partial class CustomerReportingConfig
    {
        public List<Entities.CustomerReporting> ConsolidatedEmails { get; set; }

        public List<Entities.CustomerReporting> PackingSlips { get; set; }
    }
}
