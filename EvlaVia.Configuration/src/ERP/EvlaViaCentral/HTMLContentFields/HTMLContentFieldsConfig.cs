using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.EvlaViaCentral.HTMLContentFields
{
    public partial class HTMLContentFieldsConfig
    {
        public string CustomField1
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField1", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField1", value, false); }
        }

        public string CustomField10
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField10", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField10", value, false); }
        }

        public string CustomField2
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField2", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField2", value, false); }
        }

        public string CustomField3
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField3", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField3", value, false); }
        }

        public string CustomField4
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField4", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField4", value, false); }
        }

        public string CustomField5
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField5", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField5", value, false); }
        }

        public string CustomField6
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField6", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField6", value, false); }
        }

        public string CustomField7
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField7", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField7", value, false); }
        }

        public string CustomField8
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField8", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField8", value, false); }
        }

        public string CustomField9
        {
            get { return Config.GetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField9", ""); }
            set { Config.SetKeyValue("EvlaViaCentralHTMLContentFieldsCustomField9", value, false); }
        }
    }
}
