using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.EvlaViaCentral.EndOfDayCloseProcess
{
    public partial class EndOfDayCloseProcessConfig
    {
        public string CloseMaxTime
        {
            get { return Config.GetKeyValue("EvlaViaCentralEndOfDayCloseProcessCloseMaxTime", ""); }
            set { Config.SetKeyValue("EvlaViaCentralEndOfDayCloseProcessCloseMaxTime", value, false); }
        }
    }
}
