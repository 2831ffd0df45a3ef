/*
 * Persists default shipment details for load booking: goods description, customer PO, commodity,
 * freight classes, pallet count, weight and dimensions, plus flags for label printing, order
 * weight and ship-from carrier. Every property reads or writes Config on each access, so the class
 * holds no values of its own. Settings that look numeric, such as weight and dimensions, are kept
 * as strings, leaving conversion and validation to callers.
 */
using EvlaVia.Common.Enums;
using System;

namespace EvlaVia.Configuration.Carrier.SwanLeap.GeneralSetup
{
    public class ShipmentOptions
    {
        string IsFixedGoodsDescriptionPropName = "EvneRoGeneralSetupShipmentOptionsIsFixedGoodsDescription";
        /// <summary>
        /// Parsed from stored text: blank gives false, "true" in any case gives true, and other
        /// text gives false. Writing stores "True" or "False", which reads back as the same value.
        /// </summary>
        public bool IsFixedGoodsDescription
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedGoodsDescriptionPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsFixedGoodsDescriptionPropName, value.ToString()); }
        }

        string GoodsDescriptionPropName = "EvneRoGeneralSetupShipmentOptionsGoodsDescription";
        public string GoodsDescription
        {
            get { return Config.GetKeyValue(GoodsDescriptionPropName, ""); }
            set { Config.SetKeyValue(GoodsDescriptionPropName, value); }
        }


        string IsFixedCustomerPOPropName = "EvneRoGeneralSetupShipmentOptionsIsFixedCustomerPO";
        /// <summary>
        /// Same flag parsing as IsFixedGoodsDescription, under its own key.
        /// </summary>
        public bool IsFixedCustomerPO
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedCustomerPOPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsFixedCustomerPOPropName, value.ToString()); }
        }


        string CustomerPOPropName = "EvneRoGeneralSetupShipmentOptionsCustomerPO";
        public string CustomerPO
        {
            get { return Config.GetKeyValue(CustomerPOPropName, ""); }
            set { Config.SetKeyValue(CustomerPOPropName, value); }
        }


        string LTLCommoditiesPropName = "EvneRoGeneralSetupShipmentOptionsLTLCommodities";
        public string LTLCommodities
        {
            // The fallback is the name of the enum's Unknown member, "Unknown"; the getter returns
            // the commodity as text, so callers needing the enum must parse it.
            get { return Config.GetKeyValue(LTLCommoditiesPropName, SwanLeapCommodities.Unknown.ToString()); }
            set { Config.SetKeyValue(LTLCommoditiesPropName, value); }
        }


        string FreightClassPropName = "EvneRoGeneralSetupShipmentOptionsFreightClass";
        /// <summary>
        /// FreightClass, NMFCSubClass and ConsolidationClass are separate free-text values with no
        /// validation here, each passing an empty string as its fallback.
        /// </summary>
        public string FreightClass
        {
            get { return Config.GetKeyValue(FreightClassPropName, ""); }
            set { Config.SetKeyValue(FreightClassPropName, value); }
        }


        string NMFCSubClassPropName = "EvneRoGeneralSetupShipmentOptionsNMFCSubClass";
        public string NMFCSubClass
        {
            get { return Config.GetKeyValue(NMFCSubClassPropName, ""); }
            set { Config.SetKeyValue(NMFCSubClassPropName, value); }
        }


        string ConsolidationClassPropName = "EvneRoGeneralSetupShipmentOptionsConsolidationClass";
        public string ConsolidationClass
        {
            get { return Config.GetKeyValue(ConsolidationClassPropName, ""); }
            set { Config.SetKeyValue(ConsolidationClassPropName, value); }
        }


        /// <summary>
        /// PalletWeight lives under the key ending in Lbs, so that key string, not the property
        /// name, must match previously saved data. The value is text, for example "500", not a
        /// number.
        /// </summary>
        string LbsPropName = "EvneRoGeneralSetupShipmentOptionsLbs";
        public string PalletWeight
        {
            get { return Config.GetKeyValue(LbsPropName, ""); }
            set { Config.SetKeyValue(LbsPropName, value); }
        }


        string WidthPropName = "EvneRoGeneralSetupShipmentOptionsWidth";
        /// <summary>
        /// Width, Height and Length are independent strings with no unit or range checks; an empty
        /// result must be handled by callers before any arithmetic.
        /// </summary>
        public string Width
        {
            get { return Config.GetKeyValue(WidthPropName, ""); }
            set { Config.SetKeyValue(WidthPropName, value); }
        }

        string HeightPropName = "EvneRoGeneralSetupShipmentOptionsHeight";
        public string Height
        {
            get { return Config.GetKeyValue(HeightPropName, ""); }
            set { Config.SetKeyValue(HeightPropName, value); }
        }


        string LengthPropName = "EvneRoGeneralSetupShipmentOptionsLength";
        public string Length
        {
            get { return Config.GetKeyValue(LengthPropName, ""); }
            set { Config.SetKeyValue(LengthPropName, value); }
        }


        string IsPrintLabelPropName = "EvneRoGeneralSetupShipmentOptionsIsPrintLabel";
        /// <summary>
        /// Leading or trailing spaces are not trimmed, so a stored " true" reads as false.
        /// </summary>
        public bool IsPrintLabel
        {
            get
            {
                var value = Config.GetKeyValue(IsPrintLabelPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsPrintLabelPropName, value.ToString()); }
        }

        string QtyPalletPropName = "EvneRoGeneralSetupShipmentOptionsQtyPallet";
        /// <summary>
        /// Pallet count is text too; the setter accepts "2" and "two" alike.
        /// </summary>
        public string QtyPallet
        {
            get { return Config.GetKeyValue(QtyPalletPropName, ""); }
            set { Config.SetKeyValue(QtyPalletPropName, value); }
        }


        string IsUseOrderWeightPropName = "EvneRoGeneralSetupShipmentOptionsIsUseOrderWeight";
        /// <summary>
        /// Same text-to-bool rule as the other flags, under its own key.
        /// </summary>
        public bool IsUseOrderWeight
        {
            get
            {
                var value = Config.GetKeyValue(IsUseOrderWeightPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsUseOrderWeightPropName, value.ToString()); }
        }


        string IsShipFromCarrierPropName = "EvneRoGeneralSetupShipmentOptionsIsShipFromCarrier";
        /// <summary>
        /// Parsed the same way; an entry never set reads false.
        /// </summary>
        public bool IsShipFromCarrier
        {
            get
            {
                var value = Config.GetKeyValue(IsShipFromCarrierPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsShipFromCarrierPropName, value.ToString()); }
        }
    }
}
