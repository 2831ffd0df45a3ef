using System.Configuration;

namespace EvlaVia.CarrierApi.DhlEcommerce
{
    public abstract class BaseDhl
    {
        protected string _BaseUrlDemo;
        protected string _BaseUrlLive;
        protected string _BaseUrl;
        protected string _AccessToken;
        public BaseDhl()
        {
            // The appSettings keys DhlEcommerce_* point the client at another host (a local stand-in); the carrier's hosts are the defaults.
            _BaseUrlDemo = ConfigurationManager.AppSettings["DhlEcommerce_BaseUrlDemo"] ?? "https://api-sandbox.dhlecs.com";
            _BaseUrlLive = ConfigurationManager.AppSettings["DhlEcommerce_BaseUrlLive"] ?? "https://api.dhlecs.com";
        }

    }
}
