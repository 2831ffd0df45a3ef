using System;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Prinetra
{
    public partial class PrinetraConfig
    {
        private string configMode = "PrinetraConfigMode";

        /// <summary>
        /// The Prinetra document mode; it also chooses the column of every setting (Config.GetKeyValue).
        /// </summary>
        public PrinetraConfigMode Mode
        {
            get
            {
                var setting = Config.GetSetting(configMode);
                PrinetraConfigMode mode;
                if (setting != null && Enum.TryParse(setting.Value, out mode))
                {
                    return mode;
                }
                return PrinetraConfigMode.PickTicket;
            }
            set
            {
                Config.SetValue(this.configMode, value.ToString());
            }
        }

        /// <summary>
        /// Entity Framework connection string of the Prinetra database (plain provider string; the
        /// Prinetra context is code first).
        /// </summary>
        public string GetConnectionString()
        {
            return GetADONetConnectionString();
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
