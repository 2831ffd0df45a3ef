using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.OrderProcessing
{
    public partial class OrderProcessingConfig
    {
        public OrderProcessingConfig()
        {
            MultiOrderValidation = new MultiOrderValidation();
            RateShop = new RateShop();
        }

        public MultiOrderValidation MultiOrderValidation { get; set; }

        public RateShop RateShop { get; set; }

        public string AutoPickAndShipReferenceField
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingAutoPickAndShipReferenceField", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingAutoPickAndShipReferenceField", value, false); }
        }

        public string DropShipCompany
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingDropShipCompany", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingDropShipCompany", value, false); }
        }

        public string DropShipIf
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingDropShipIf", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingDropShipIf", value, false); }
        }

        public string HoldStatusNotification
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingHoldStatusNotification", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingHoldStatusNotification", value, false); }
        }

        public bool IsAutoPickAndShip
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingIsAutoPickAndShip", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingIsAutoPickAndShip", value.ToString(), false); }
        }

        public bool IsParcelCreation
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingIsParcelCreation", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingIsParcelCreation", value.ToString(), false); }
        }

        public string ParcelCreationQualifyIf
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingParcelCreationQualifyIf", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingParcelCreationQualifyIf", value, false); }
        }

        public string UserOrderLineWeight
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingUserOrderLineWeight", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingUserOrderLineWeight", value, false); }
        }
    }
}
