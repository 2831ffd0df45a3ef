using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.EvlaViaCentral.CustomerReporting;
using EvlaVia.Configuration.ERP.EvlaViaCentral.EndOfDayCloseProcess;
using EvlaVia.Configuration.ERP.EvlaViaCentral.HTMLContentFields;

namespace EvlaVia.Configuration.ERP.EvlaViaCentral
{
    public partial class EvlaViaCentralConfig
    {
        public EvlaViaCentralConfig()
        {
            CustomerReporting = new CustomerReportingConfig();
            EndOfDayCloseProcess = new EndOfDayCloseProcessConfig();
            HTMLContentFields = new HTMLContentFieldsConfig();
        }

        public CustomerReportingConfig CustomerReporting { get; set; }

        public EndOfDayCloseProcessConfig EndOfDayCloseProcess { get; set; }

        public HTMLContentFieldsConfig HTMLContentFields { get; set; }

        public bool IsNewSLC
        {
            get { return Config.GetKeyValue("EvlaViaCentralIsNewSLC", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("EvlaViaCentralIsNewSLC", value.ToString(), false); }
        }

        public bool IsTestSLC
        {
            get { return Config.GetKeyValue("EvlaViaCentralIsTestSLC", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("EvlaViaCentralIsTestSLC", value.ToString(), false); }
        }
    }
}
