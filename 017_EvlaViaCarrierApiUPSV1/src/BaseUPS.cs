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
            _BaseUrlDemo = "https://wwwcie.ups.com";
            _BaseUrlLive = "https://onlinetools.ups.com";
            _BaseWeightUnit = "LBS";
            _BaseDimensionUnit = "IN";
        }
    }
}
