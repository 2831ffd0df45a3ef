using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using System;

namespace EvlaVia.CarrierApi.FedEx
{
    public abstract class BaseFedex
    {
        //Abstract class member variable declaration
        protected string _FedexApiKey;
        protected string _Pwd;
        protected string _AccountNo;
        protected string _MeterNo;
        protected ApiMode _ApiMode;
        protected string _Url;
        protected string _BaseWeightUnit;
        protected string _BaseDimensionUnit;
        protected string _WebServiceDemoUrl;
        protected string _WebServiceLiveUrl;

        //Abstract class constructor
        public BaseFedex()
        {
            //here the abstract class gets initialized
            InitializeAbstractClass();

        }

        private void InitializeAbstractClass()
        {
            //Api Key or username 
            _FedexApiKey = Config.SystemSetup.CarrierOptions.FedEx.ApiKey;
            //password
            _Pwd = Config.SystemSetup.CarrierOptions.FedEx.Password;
            //account number
            _AccountNo = Config.SystemSetup.CarrierOptions.FedEx.AccountNo;
            //meter number
            _MeterNo = Config.SystemSetup.CarrierOptions.FedEx.MeterNo;
            //api mode (demo or live)
            _ApiMode = Enum.TryParse(Config.SystemSetup.CarrierOptions.FedEx.Mode, out ApiMode apiMode) ? apiMode : ApiMode.Demo;
            //is current unit pound?
            _BaseWeightUnit = "LB";
            //is current unit inch?
            _BaseDimensionUnit = "IN";
        }
    }
}
