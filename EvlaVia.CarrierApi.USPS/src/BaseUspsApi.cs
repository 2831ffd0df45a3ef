/*
 * Shared base for the USPS API clients. Its protected fields hold the credentials, token, mode,
 * host addresses and a log helper, and derived classes fill them in their own constructors.
 */
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.CarrierApi.Common.Models;

namespace EvlaVia.CarrierApi.USPS
{
    public abstract class BaseUspsApi
    {
        #region CONSTRUCTORS

        public BaseUspsApi()
        {
            this.InitializeAbstractClass();
        }

        private void InitializeAbstractClass()
        {
            this._BaseUrlDemo = "https://apis-tem.usps.com";
            this._BaseUrlLive = "https://apis.usps.com";

            // The base constructor body runs before every derived constructor body. A configured
            // URL set here therefore lets derived constructors that test _BaseUrl for empty keep
            // it, instead of picking the demo or live host by mode.
            var apiBaseUrl = Config.SystemSetup.CarrierOptions.USPS.BaseUrl;
            if (!string.IsNullOrEmpty(apiBaseUrl))
            {
                this._BaseUrl = apiBaseUrl;
            }
        }

        #endregion
        #region PROTECTED VARIABLES

        protected string _clientId;
        protected string _clientSecret;
        protected string _customerRegistrationId;
        protected string _mailerId;
        protected string _AccountNo;
        protected string _AccessToken;
        protected string _PaymentToken;
        protected Mode _Mode;
        protected string _BaseUrl;
        protected string _BaseWeightUnit;
        protected string _BaseDimensionUnit;
        protected string _BaseUrlDemo;
        protected string _BaseUrlLive;

        protected LogHelper logHelper = new LogHelper();

        #endregion

    }

}
