/*
 * Holds the shared state of the carrier API classes: access token, Mode, client credentials and
 * the fixed test and live hosts. This base constructor sets the host URLs first; subclasses then
 * fill the fields they need in their own constructors and pick a host by Mode.
 */
using System.Configuration;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Helpers;

namespace EvlaVia.CarrierApi.Endicia
{
    /// <summary>
    /// Base class of Endicia api
    /// </summary>
    public abstract class BaseEndiciaApi
    {
        // The appSettings keys Endicia_* point the client at another host (a local stand-in), read once; the carrier's hosts are the defaults.
        private static readonly string BaseUrlDemoHost = ConfigurationManager.AppSettings["Endicia_BaseUrlDemo"] ?? "https://api.testing.stampsendicia.com";
        private static readonly string BaseUrlLiveHost = ConfigurationManager.AppSettings["Endicia_BaseUrlLive"] ?? "https://api.stampsendicia.com";
        private static readonly string SigninUrlDemoHost = ConfigurationManager.AppSettings["Endicia_SigninUrlDemo"] ?? "https://signin.testing.stampsendicia.com";
        private static readonly string SigninUrlLiveHost = ConfigurationManager.AppSettings["Endicia_SigninUrlLive"] ?? "https://signin.stampsendicia.com";
        #region --Member Variables--
        protected string _AccessToken;
        protected Mode _Mode;
        protected string _BaseUrl;
        protected string _clientId;
        protected string _clientSecret;
        protected string _code;
        protected string _refreshToken;
        protected string _BaseWeightUnit;
        protected string _BaseDimensionUnit;
        protected string _BaseUrlDemo;
        protected string _BaseUrlLive;
        protected string _SigninUrlDemo;
        protected string _SigninUrlLive;
        protected LogHelper logHelper = new LogHelper();
        #endregion

        #region --Constructor--
        /// <summary>
        /// Default constructor
        /// </summary>
		public BaseEndiciaApi()
		{
            // Runs before any subclass constructor body, so the host fields are already set when a
            // subclass chooses a URL by Mode.
            InitializeAbstractClass();
        }
        #endregion

        #region --Private Methods--
        /// <summary>
        /// Initialize class
        /// </summary>
        private void InitializeAbstractClass()
        {
            // The subclasses use the test hosts for every Mode other than Live.
            _BaseUrlDemo = BaseUrlDemoHost;
            _BaseUrlLive = BaseUrlLiveHost;
            _SigninUrlDemo = SigninUrlDemoHost;
            _SigninUrlLive = SigninUrlLiveHost;
        }
        #endregion
    }
}
