using System.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;

namespace EvlaVia.Library.Shippers.Redwood
{
    /// <summary>The Redwood API host of the mode the Redwood settings choose (app.config).</summary>
    public static class RedwoodUrlHelper
    {
        public static string Url
        {
            get
            {
                if (Config.Carrier.Redwood.GeneralSetup.APIOptions.Mode == RedwoodShipmentMode.Staging.ToString())
                {
                    return ConfigurationManager.AppSettings["RedwoodTestUrl"];
                }
                return ConfigurationManager.AppSettings["RedwoodUrl"];
            }
        }
    }
}
