/*
 * Holds the state shared by UPS clients: demo and live hosts, access token, account number, mode,
 * base URL and default units. The constructor fills in the hosts and units, and each subclass then
 * picks its base URL from the mode.
 */
using System.Configuration;
using EvlaVia.CarrierApi.Common.Enums;

namespace EvlaVia.CarrierApi.UPS.V1
{
    public abstract class BaseUPS
    {
        // The appSettings keys UPS_* point the client at another host (a local stand-in), read once; the carrier's hosts are the defaults.
        private static readonly string BaseUrlDemoHost = ConfigurationManager.AppSettings["UPS_BaseUrlDemo"] ?? "https://wwwcie.ups.com";
        private static readonly string BaseUrlLiveHost = ConfigurationManager.AppSettings["UPS_BaseUrlLive"] ?? "https://onlinetools.ups.com";
        protected string _AccessToken;
        protected string _AccountNo;
        protected Mode _Mode;
        protected string _BaseUrl;
        protected string _BaseWeightUnit;
        protected string _BaseDimensionUnit;
        protected string _BaseUrlDemo;
        protected string _BaseUrlLive;

        public BaseUPS()
        {
            InitializeAbstractClass();
        }

        private void InitializeAbstractClass()
        {
            _BaseUrlDemo = BaseUrlDemoHost;
            _BaseUrlLive = BaseUrlLiveHost;
            // Shipments default to pounds and inches unless a subclass overrides these fields.
            _BaseWeightUnit = "LBS";
            _BaseDimensionUnit = "IN";
        }
    }
}
