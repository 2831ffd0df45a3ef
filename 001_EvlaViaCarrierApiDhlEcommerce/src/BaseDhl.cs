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
            _BaseUrlDemo = "https://api-sandbox.dhlecs.com";
            _BaseUrlLive = "https://api.dhlecs.com";
        }

    }
}
