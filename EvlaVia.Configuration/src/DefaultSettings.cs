/*
 * Keeps a four-digit, zero-padded counter in configuration under one key, advances it with
 * wrap-around, and reports the value before the current one.
 */
using System;
using static EvlaVia.Configuration.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Common.Enums;
using Microsoft.SqlServer.Server;

namespace EvlaVia.Configuration
{
    public class DefaultSettings
    {
        private string TIDPropName = "DefaultSettingsTID";
        public string TID { get { return Config.GetKeyValue(TIDPropName, "0").PadLeft(4, '0'); } }
        public DefaultSettings() { }
        
        public void IncrementTID()
        {
            var n = Convert.ToInt32(TID);
            n++;
            // Wraps before 9999 is stored, so after the first increment stored values cycle 1 to
            // 9998. For example, 9998 goes to 1.
            if (n == 9999) { n = 1; }
            Config.SetKeyValue(TIDPropName, n.ToString(), false);
        }

        public string TIDInitialised { 
            get
            {
                // Steps back one from the current TID. A TID of "0000" gives -1, which becomes
                // 9998, and "0043" gives "0042".
                var n = Convert.ToInt32(TID);
                n--;
                if (n < 0) { n = 9998; }
                return n.ToString().PadLeft(4, '0');
            } 
        }
    }
}
