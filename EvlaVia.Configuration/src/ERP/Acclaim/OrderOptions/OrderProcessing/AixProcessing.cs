using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Acclaim.OrderOptions.OrderProcessing
{
    public partial class AixProcessing
    {
        public string AixFileDirectory
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixFileDirectory", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixFileDirectory", value, false); }
        }

        public string AixPassword
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixPassword", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixPassword", value, false); }
        }

        public string AixServer
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixServer", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixServer", value, false); }
        }

        public string AixSystemNumber
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixSystemNumber", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixSystemNumber", value, false); }
        }

        public string AixUserName
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixUserName", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingAixProcessingAixUserName", value, false); }
        }
    }
}
