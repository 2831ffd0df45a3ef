using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.FormulaOptions.FormulaOption;
using EvlaVia.Configuration.ERP.FormulaOptions.PopupMessaging;

namespace EvlaVia.Configuration.ERP.FormulaOptions
{
    public partial class FormulaOptionsConfig
    {
        public FormulaOptionsConfig()
        {
            FormulaOption = new FormulaOptionConfig();
            PopupMessaging = new PopupMessagingConfig();
        }

        public FormulaOptionConfig FormulaOption { get; set; }

        public PopupMessagingConfig PopupMessaging { get; set; }

        public string ExecutionMethod
        {
            get { return Config.GetKeyValue("FormulaOptionsExecutionMethod", ""); }
            set { Config.SetKeyValue("FormulaOptionsExecutionMethod", value, false); }
        }

        public bool IsClearMemoryAfterEveryTransaction
        {
            get { return Config.GetKeyValue("FormulaOptionsIsClearMemoryAfterEveryTransaction", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FormulaOptionsIsClearMemoryAfterEveryTransaction", value.ToString(), false); }
        }
    }
}
