/*
 * Loads UPS credentials, account number and API mode from the system configuration into protected
 * fields when any subclass is constructed, and fixes pound and inch base units.
 */
namespace EvlaVia.CarrierApi.UPS
{
    using System;
    using EvlaVia.Common.Enums;
    using EvlaVia.Configuration;

    public abstract class BaseUps
    {
        #region Protected Members
        protected string _AccessKey, _AccountNo, _UserId, _Pwd, _Url, _BaseWeightUnit, _BaseDimensionUnit, _WebServiceDemoUrl, _WebServiceLiveUrl;
        protected ApiMode _ApiMode;
        #endregion Protected Members

        #region Constructors
        public BaseUps()
        {
            // The base constructor runs before a subclass constructor body, so derived classes
            // already see these fields filled.
            InitializeAbstractClass();
        }

        #endregion Constructors

        #region Private Methods
        private void InitializeAbstractClass()
        {
            _AccessKey = Config.SystemSetup.CarrierOptions.UPS.AccessKey;
            _AccountNo = Config.SystemSetup.CarrierOptions.UPS.AccountNo;
            _UserId = Config.SystemSetup.CarrierOptions.UPS.UserId;
            _Pwd = Config.SystemSetup.CarrierOptions.UPS.Password;
            ApiMode mode;
            // A null or unparsable mode falls back to Demo; matching is case-sensitive.
            _ApiMode = Enum.TryParse(Config.SystemSetup.CarrierOptions.UPS.Mode, out mode) ? mode : ApiMode.Demo;
            // Base units are fixed here and do not come from configuration.
            _BaseWeightUnit = "LBS";
            _BaseDimensionUnit = "IN";
        }
        #endregion Private Methods
    }
}
