using System.Configuration;
using EvlaVia.CarrierApi.Common.Enums;

namespace EvlaVia.CarrierApi.UPS.V1
{
    public abstract class BaseUPS
    {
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
            // The appSettings keys UPS_* point the client at another host (a local stand-in); the carrier's hosts are the defaults.
            _BaseUrlDemo = ConfigurationManager.AppSettings["UPS_BaseUrlDemo"] ?? "https://wwwcie.ups.com";
            _BaseUrlLive = ConfigurationManager.AppSettings["UPS_BaseUrlLive"] ?? "https://onlinetools.ups.com";
            _BaseWeightUnit = "LBS";
            _BaseDimensionUnit = "IN";
        }
    }
}
