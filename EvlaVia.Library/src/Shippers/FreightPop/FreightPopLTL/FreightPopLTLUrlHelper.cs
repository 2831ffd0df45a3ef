using System.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;

namespace EvlaVia.Library.Shippers.FreightPop.FreightPopLTL
{
    /// <summary>The FreightPOP API host of the mode the FreightPOP settings choose (app.config).</summary>
    public static class FreightPopLTLUrlHelper
    {
        public static string Url
        {
            get
            {
                if (Config.Carrier.FreightPop.GeneralSetup.APIOptions.Mode == FreightPopShipmentMode.Live.ToString())
                {
                    return ConfigurationManager.AppSettings["FreightPopUrl"];
                }
                return ConfigurationManager.AppSettings["FreightPopTestUrl"];
            }
        }
    }
}
