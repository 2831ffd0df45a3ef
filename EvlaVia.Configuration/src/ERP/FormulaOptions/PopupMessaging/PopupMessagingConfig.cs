using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.FormulaOptions.PopupMessaging
{
    public partial class PopupMessagingConfig
    {
        public string PostTransactionMessage
        {
            get { return Config.GetKeyValue("FormulaOptionsPopupMessagingPostTransactionMessage", ""); }
            set { Config.SetKeyValue("FormulaOptionsPopupMessagingPostTransactionMessage", value, false); }
        }

        public string PostTransactionPopupIf
        {
            get { return Config.GetKeyValue("FormulaOptionsPopupMessagingPostTransactionPopupIf", ""); }
            set { Config.SetKeyValue("FormulaOptionsPopupMessagingPostTransactionPopupIf", value, false); }
        }

        public string PreTransactionMessage
        {
            get { return Config.GetKeyValue("FormulaOptionsPopupMessagingPreTransactionMessage", ""); }
            set { Config.SetKeyValue("FormulaOptionsPopupMessagingPreTransactionMessage", value, false); }
        }

        public string PreTransactionPopupIf
        {
            get { return Config.GetKeyValue("FormulaOptionsPopupMessagingPreTransactionPopupIf", ""); }
            set { Config.SetKeyValue("FormulaOptionsPopupMessagingPreTransactionPopupIf", value, false); }
        }
    }
}
