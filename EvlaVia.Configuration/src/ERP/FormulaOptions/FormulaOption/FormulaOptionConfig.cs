using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.FormulaOptions.FormulaOption
{
    public partial class FormulaOptionConfig
    {
        public bool IsPostInboundTransformationScript
        {
            get { return Config.GetKeyValue("FormulaOptionsFormulaOptionIsPostInboundTransformationScript", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FormulaOptionsFormulaOptionIsPostInboundTransformationScript", value.ToString(), false); }
        }

        public bool IsPostOutboundTransformationScript
        {
            get { return Config.GetKeyValue("FormulaOptionsFormulaOptionIsPostOutboundTransformationScript", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FormulaOptionsFormulaOptionIsPostOutboundTransformationScript", value.ToString(), false); }
        }

        public bool IsPostTransactionScript
        {
            get { return Config.GetKeyValue("FormulaOptionsFormulaOptionIsPostTransactionScript", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FormulaOptionsFormulaOptionIsPostTransactionScript", value.ToString(), false); }
        }

        public bool IsPostVoiderScript
        {
            get { return Config.GetKeyValue("FormulaOptionsFormulaOptionIsPostVoiderScript", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("FormulaOptionsFormulaOptionIsPostVoiderScript", value.ToString(), false); }
        }
    }
}
