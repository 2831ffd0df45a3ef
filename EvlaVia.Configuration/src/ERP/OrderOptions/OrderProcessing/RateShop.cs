using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.OrderProcessing
{
    public partial class RateShop
    {
        public string CarrierServiceToExclude
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingRateShopCarrierServiceToExclude", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingRateShopCarrierServiceToExclude", value, false); }
        }

        public string Dimension
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingRateShopDimension", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingRateShopDimension", value, false); }
        }

        public bool IsEnabled
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingRateShopIsEnabled", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingRateShopIsEnabled", value.ToString(), false); }
        }

        public string RateShopQualifyIf
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingRateShopRateShopQualifyIf", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingRateShopRateShopQualifyIf", value, false); }
        }

        public string RateType
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingRateShopRateType", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingRateShopRateType", value, false); }
        }

        public string ResidentialDeliveryIf
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingRateShopResidentialDeliveryIf", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingRateShopResidentialDeliveryIf", value, false); }
        }

        public string SelectRateQuoteAuto
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingRateShopSelectRateQuoteAuto", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingRateShopSelectRateQuoteAuto", value, false); }
        }

        public string Weight
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingRateShopWeight", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingRateShopWeight", value, false); }
        }
    }
}
