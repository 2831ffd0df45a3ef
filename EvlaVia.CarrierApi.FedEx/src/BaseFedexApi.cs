using System.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Helpers;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;

namespace EvlaVia.CarrierApi.FedEx
{
    public abstract class BaseFedexApi
    {
        // The appSettings keys FedEx_* point the client at another host (a local stand-in), read once; the carrier's hosts are the defaults.
        private static readonly string BaseUrlDemoHost = ConfigurationManager.AppSettings["FedEx_BaseUrlDemo"] ?? "https://apis-sandbox.fedex.com";
        private static readonly string BaseUrlLiveHost = ConfigurationManager.AppSettings["FedEx_BaseUrlLive"] ?? "https://apis.fedex.com";
        //Abstract class member variable declaration
        protected string _clientId;
        protected string _clientSecret;
        protected string _AccountNo;
        protected string _AccessToken;
        protected Mode _Mode;
        protected string _BaseUrl;
        protected string _BaseWeightUnit;
        protected string _BaseDimensionUnit;
        protected string _BaseUrlDemo;
        protected string _BaseUrlLive;



        protected LogHelper logHelper = new LogHelper();

        //Abstract class constructor
        public BaseFedexApi()
        {
            //here the abstract class gets initialized
            InitializeAbstractClass();

        }

        private void InitializeAbstractClass()
        {
            _BaseUrlDemo = BaseUrlDemoHost;
            _BaseUrlLive = BaseUrlLiveHost;
        }

    }
}
