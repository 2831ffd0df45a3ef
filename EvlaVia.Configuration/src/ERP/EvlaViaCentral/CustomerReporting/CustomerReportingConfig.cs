using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.ERP.EvlaViaCentral.CustomerReporting
{
    public partial class CustomerReportingConfig
    {
        public List<EvlaViaCentralDocument> ConsolidatedEmails { get; set; }

        public List<EvlaViaCentralDocument> PackingSlips { get; set; }
    }
}
