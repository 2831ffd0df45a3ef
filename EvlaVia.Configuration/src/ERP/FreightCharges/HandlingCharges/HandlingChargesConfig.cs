using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.FreightCharges.HandlingCharges
{
    public partial class HandlingChargesConfig
    {
        public string ConditionalHandlingFees
        {
            get { return Config.GetKeyValue("FreightChargesHandlingChargesConditionalHandlingFees", ""); }
            set { Config.SetKeyValue("FreightChargesHandlingChargesConditionalHandlingFees", value, false); }
        }

        public string FixedHandlingPricePerPackage
        {
            get { return Config.GetKeyValue("FreightChargesHandlingChargesFixedHandlingPricePerPackage", ""); }
            set { Config.SetKeyValue("FreightChargesHandlingChargesFixedHandlingPricePerPackage", value, false); }
        }

        public string FixedHandlingPricePerShipment
        {
            get { return Config.GetKeyValue("FreightChargesHandlingChargesFixedHandlingPricePerShipment", ""); }
            set { Config.SetKeyValue("FreightChargesHandlingChargesFixedHandlingPricePerShipment", value, false); }
        }

        public string FixedHandlingShipmentIf
        {
            get { return Config.GetKeyValue("FreightChargesHandlingChargesFixedHandlingShipmentIf", ""); }
            set { Config.SetKeyValue("FreightChargesHandlingChargesFixedHandlingShipmentIf", value, false); }
        }

        public string FixedHanldingPackageIf
        {
            get { return Config.GetKeyValue("FreightChargesHandlingChargesFixedHanldingPackageIf", ""); }
            set { Config.SetKeyValue("FreightChargesHandlingChargesFixedHanldingPackageIf", value, false); }
        }

        public string VariableHandlingFreightChargesIf
        {
            get { return Config.GetKeyValue("FreightChargesHandlingChargesVariableHandlingFreightChargesIf", ""); }
            set { Config.SetKeyValue("FreightChargesHandlingChargesVariableHandlingFreightChargesIf", value, false); }
        }

        public string VariableHandlingPercentageOfFreightCharges
        {
            get { return Config.GetKeyValue("FreightChargesHandlingChargesVariableHandlingPercentageOfFreightCharges", ""); }
            set { Config.SetKeyValue("FreightChargesHandlingChargesVariableHandlingPercentageOfFreightCharges", value, false); }
        }

        public string VariableHandlingPercentageOfShippingGoods
        {
            get { return Config.GetKeyValue("FreightChargesHandlingChargesVariableHandlingPercentageOfShippingGoods", ""); }
            set { Config.SetKeyValue("FreightChargesHandlingChargesVariableHandlingPercentageOfShippingGoods", value, false); }
        }

        public string VariableHandlingShippingGoodsIf
        {
            get { return Config.GetKeyValue("FreightChargesHandlingChargesVariableHandlingShippingGoodsIf", ""); }
            set { Config.SetKeyValue("FreightChargesHandlingChargesVariableHandlingShippingGoodsIf", value, false); }
        }
    }
}
