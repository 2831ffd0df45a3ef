using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Acclaim.OrderOptions.OrderProcessing
{
    public partial class NotepadProcessing
    {
        public string Notepad1DisplayArea
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingNotepadProcessingNotepad1DisplayArea", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingNotepadProcessingNotepad1DisplayArea", value, false); }
        }

        public string Notepad1Text
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingNotepadProcessingNotepad1Text", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingNotepadProcessingNotepad1Text", value, false); }
        }

        public string Notepad1Topic
        {
            get { return Config.GetKeyValue("AcclaimOrderOptionsOrderProcessingNotepadProcessingNotepad1Topic", ""); }
            set { Config.SetKeyValue("AcclaimOrderOptionsOrderProcessingNotepadProcessingNotepad1Topic", value, false); }
        }
    }
}
