/*
 * Supplies derived USPS clients with the user ID, password and API mode read from configuration
 * when the constructor runs, before any derived constructor body. Derived classes then choose
 * their own endpoint from _ApiMode. MaskUserId lets request XML be logged without exposing the
 * user ID.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using System;
using System.Text.RegularExpressions;

namespace EvlaVia.CarrierApi.USPS
{
    public abstract class BaseUsps
    {
        protected string _UserId;
        protected string _Password;
        protected ApiMode _ApiMode;
        protected string _Url;
        protected string _BaseWeightUnit;
        protected string _BaseDimensionUnit;
        protected string _WebServiceDemoUrl;
        protected string _WebServiceLiveUrl;

        public BaseUsps() 
        {
            this.InitializeAbstractClass();
        }

        private void InitializeAbstractClass()
        {
            this._UserId = Config.SystemSetup.CarrierOptions.USPS.UserId;
            this._Password = Config.SystemSetup.CarrierOptions.USPS.Password;            

            ApiMode apiMode;
            // A configured mode string that does not parse as an ApiMode name, including a null
            // one, falls back to Demo.
            if (!Enum.TryParse<ApiMode>(Config.SystemSetup.CarrierOptions.USPS.Mode, out apiMode))
            {
                apiMode = ApiMode.Demo;
            }
            this._ApiMode = apiMode;
            this._BaseWeightUnit = "LBS";
        }

        protected string MaskUserId(string requestData)
        {
            // Replaces every double-quoted USERID attribute value, so USERID="abc" becomes
            // USERID="***"; the rest of the text is unchanged.
            return Regex.Replace(requestData, "USERID=\"[^\"]*\"", "USERID=\"***\"");
        }
    }
}
