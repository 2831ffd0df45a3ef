using System;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro
{
    public partial class SysproConfig
    {
        private string configMode = "SysproConfigMode";

        /// <summary>
        /// The SYSPRO document mode; it also chooses the column of every setting (Config.GetKeyValue).
        /// </summary>
        public SysproConfigMode Mode
        {
            get
            {
                var setting = Config.GetSetting(configMode);
                SysproConfigMode mode;
                if (setting != null && Enum.TryParse(setting.Value, out mode))
                {
                    return mode;
                }
                return SysproConfigMode.Delivery;
            }
            set
            {
                Config.SetValue(this.configMode, value.ToString());
            }
        }

        public override string GetADONetConnectionString()
        {
            return Config.ERP.GetADONetConnectionString(Config.ERP.ConnectionId);
        }

        public override string GetADONetConnectionStringById(long connectionId)
        {
            return Config.ERP.GetADONetConnectionString(connectionId);
        }
    }
}
