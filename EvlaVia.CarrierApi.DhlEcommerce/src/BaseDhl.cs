using System.Configuration;

namespace EvlaVia.CarrierApi.DhlEcommerce
{
    public abstract class BaseDhl
    {
        // The appSettings keys DhlEcommerce_* point the client at another host (a local stand-in), read once; the carrier's hosts are the defaults.
        private static readonly string BaseUrlDemoHost = ConfigurationManager.AppSettings["DhlEcommerce_BaseUrlDemo"] ?? "https://api-sandbox.dhlecs.com";
        private static readonly string BaseUrlLiveHost = ConfigurationManager.AppSettings["DhlEcommerce_BaseUrlLive"] ?? "https://api.dhlecs.com";
        protected string _BaseUrlDemo;
        protected string _BaseUrlLive;
        protected string _BaseUrl;
        protected string _AccessToken;
        public BaseDhl()
        {
            _BaseUrlDemo = BaseUrlDemoHost;
            _BaseUrlLive = BaseUrlLiveHost;
        }

    }
}
