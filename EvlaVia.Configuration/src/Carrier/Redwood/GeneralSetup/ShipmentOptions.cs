/*
 * Exposes Redwood shipment defaults as typed properties that call the shared Config key-value
 * store on every get and set. The object caches nothing, so two instances use the same keys and
 * therefore the same stored entries. Each property pairs with a private field that holds its fixed
 * storage key. The key string, not the property name, identifies the stored value. Boolean
 * properties are saved as the text of bool.ToString() and parsed back leniently. Text and
 * numeric-looking settings, such as pallet size and weight, pass through unchanged as strings.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.Redwood.GeneralSetup
{
    public class ShipmentOptions
    {
        /// <summary>
        /// Storage key for IsFixedGoodsDescription. Changing this string would stop the getter from
        /// finding values saved under the old key, and the same holds for every PropName field
        /// below.
        /// </summary>
        private string IsFixedGoodsDescriptionPropName = "RedwoodGeneralSetupShipmentOptionsIsFixedGoodsDescription";
        public bool IsFixedGoodsDescription
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedGoodsDescriptionPropName, "");
                // Null, empty or whitespace text counts as false, so a key that yields the empty
                // fallback reads as off.
                if (string.IsNullOrWhiteSpace(value))
                    return false;
                // The setter stores bool.ToString(), which gives "True" or "False", and ToLower
                // lets "True" match. No trimming is done, so " true" with a leading space reads as
                // false.
                if (value.ToLower() == "true")
                    return true;
                // Any other text, such as "yes" or "1", also reads as false.
                return false;
            }
            set
            {
                // Writes "True" or "False", both of which the getter above reads back correctly.
                Config.SetKeyValue(IsFixedGoodsDescriptionPropName, value.ToString());
            }
        }

        private string GoodsDescriptionPropName = "RedwoodGeneralSetupShipmentOptionsGoodsDescription";
        /// <summary>
        /// Free text returned exactly as stored, with an empty fallback and no trimming or
        /// validation. It has its own key, so setting IsFixedGoodsDescription never changes it.
        /// </summary>
        public string GoodsDescription
        {
            get
            {
                return Config.GetKeyValue(GoodsDescriptionPropName, "");
            }
            set
            {
                Config.SetKeyValue(GoodsDescriptionPropName, value);
            }
        }

        private string IsFixedCustomerPOPropName = "RedwoodGeneralSetupShipmentOptionsIsFixedCustomerPO";
        /// <summary>
        /// Uses the same lenient flag parsing as IsFixedGoodsDescription, under its own key.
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
                return false;
            }
            set
            {
                Config.SetKeyValue(IsFixedCustomerPOPropName, value.ToString());
            }
        }

        private string CustomerPOPropName = "RedwoodGeneralSetupShipmentOptionsCustomerPO";
        /// <summary>
        /// Read and written as raw text, independent of the IsFixedCustomerPO flag; setting one
        /// never changes the other.
        /// </summary>
        public string CustomerPO
        {
            get
            {
                return Config.GetKeyValue(CustomerPOPropName, "");
            }
            set
            {
                Config.SetKeyValue(CustomerPOPropName, value);
            }
        }

        private string LTLCommoditiesPropName = "RedwoodGeneralSetupShipmentOptionsLTLCommodities";
        public string LTLCommodities
        {
            get
            {
                // Unlike the other text settings, this falls back to the text form of
                // SwanLeapCommodities._100 rather than an empty string. The setter accepts any
                // string, so stored values are not limited to that type's members.
                return Config.GetKeyValue(LTLCommoditiesPropName, SwanLeapCommodities._100.ToString());
            }
            set
            {
                Config.SetKeyValue(LTLCommoditiesPropName, value);
            }
        }

        private string FreightClassPropName = "RedwoodGeneralSetupShipmentOptionsFreightClass";
        /// <summary>
        /// Empty fallback, and any class text is stored as given without being checked against a
        /// list.
        /// </summary>
        public string FreightClass
        {
            get
            {
                return Config.GetKeyValue(FreightClassPropName, "");
            }
            set
            {
                Config.SetKeyValue(FreightClassPropName, value);
            }
        }

        private string CompanyIdPropName = "RedwoodGeneralSetupShipmentOptionsCompanyId";
        /// <summary>
        /// Kept as plain text and not parsed or checked here.
        /// </summary>
        public string CompanyId
        {
            get
            {
                return Config.GetKeyValue(CompanyIdPropName, "");
            }
            set
            {
                Config.SetKeyValue(CompanyIdPropName, value);
            }
        }

        private string NMFCSubClassPropName = "RedwoodGeneralSetupShipmentOptionsNMFCSubClass";
        /// <summary>
        /// Stored and returned unchanged, with an empty fallback.
        /// </summary>
        public string NMFCSubClass
        {
            get
            {
                return Config.GetKeyValue(NMFCSubClassPropName, "");
            }
            set
            {
                Config.SetKeyValue(NMFCSubClassPropName, value);
            }
        }

        private string ConsolidationClassPropName = "RedwoodGeneralSetupShipmentOptionsConsolidationClass";
        /// <summary>
        /// Independent of FreightClass and NMFCSubClass; each has its own key and setter.
        /// </summary>
        public string ConsolidationClass
        {
            get
            {
                return Config.GetKeyValue(ConsolidationClassPropName, "");
            }
            set
            {
                Config.SetKeyValue(ConsolidationClassPropName, value);
            }
        }

        /// <summary>
        /// The key ends in Lbs while the property is PalletWeight. Saved values are found by this
        /// key string, so the two names must stay paired as written.
        /// </summary>
        private string LbsPropName = "RedwoodGeneralSetupShipmentOptionsLbs";
        public string PalletWeight
        {
            get
            {
                // Weight is kept as text, so "40" and "40.0" are different stored values, and no
                // unit conversion happens here.
                return Config.GetKeyValue(LbsPropName, "");
            }
            set
            {
                Config.SetKeyValue(LbsPropName, value);
            }
        }

        private string WidthPropName = "RedwoodGeneralSetupShipmentOptionsWidth";
        /// <summary>
        /// Width, Height and Length are plain strings with empty fallbacks. Parsing them into
        /// numbers, and handling empty or non-numeric text, is left to the caller.
        /// </summary>
        public string Width
        {
            get
            {
                return Config.GetKeyValue(WidthPropName, "");
            }
            set
            {
                Config.SetKeyValue(WidthPropName, value);
            }
        }

        private string HeightPropName = "RedwoodGeneralSetupShipmentOptionsHeight";
        public string Height
        {
            get
            {
                return Config.GetKeyValue(HeightPropName, "");
            }
            set
            {
                Config.SetKeyValue(HeightPropName, value);
            }
        }

        private string LengthPropName = "RedwoodGeneralSetupShipmentOptionsLength";
        public string Length
        {
            get
            {
                return Config.GetKeyValue(LengthPropName, "");
            }
            set
            {
                Config.SetKeyValue(LengthPropName, value);
            }
        }

        private string IsPrintLabelPropName = "RedwoodGeneralSetupShipmentOptionsIsPrintLabel";
        /// <summary>
        /// Off unless the stored text is "true" in any letter case.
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
                return false;
            }
            set
            {
                Config.SetKeyValue(IsPrintLabelPropName, value.ToString());
            }
        }

        private string QtyPalletPropName = "RedwoodGeneralSetupShipmentOptionsQtyPallet";
        /// <summary>
        /// Quantity is kept as text; a value like "2" is not checked to be a positive integer here.
        /// </summary>
        public string QtyPallet
        {
            get
            {
                return Config.GetKeyValue(QtyPalletPropName, "");
            }
            set
            {
                Config.SetKeyValue(QtyPalletPropName, value);
            }
        }

        private string IsUseOrderWeightPropName = "RedwoodGeneralSetupShipmentOptionsIsUseOrderWeight";
        /// <summary>
        /// IsUseOrderWeight and IsUseAlternateWeight use separate keys, so both can be true at
        /// once; nothing here makes them exclusive.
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
                return false;
            }
            set
            {
                Config.SetKeyValue(IsUseOrderWeightPropName, value.ToString());
            }
        }

        private string IsUseAlternateWeightPropName = "RedwoodGeneralSetupShipmentOptionsIsUseAlternateWeight";
        public bool IsUseAlternateWeight
        {
            get
            {
                var value = Config.GetKeyValue(IsUseAlternateWeightPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;
                if (value.ToLower() == "true")
                    return true;
                return false;
            }
            set
            {
                Config.SetKeyValue(IsUseAlternateWeightPropName, value.ToString());
            }
        }

        private string IsShipFromCarrierPropName = "RedwoodGeneralSetupShipmentOptionsIsShipFromCarrier";
        /// <summary>
        /// Flag with an empty fallback, so it reads as false until "True" is saved.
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
                return false;
            }
            set
            {
                Config.SetKeyValue(IsShipFromCarrierPropName, value.ToString());
            }
        }

        private string IsIncludeInnerCasesPropName = "RedwoodGeneralSetupShipmentOptionsIsIncludeInnerCases";
        public bool IsIncludeInnerCases
        {
            get
            {
                // Passes "true" rather than an empty string as the fallback argument, which this
                // flag shares only with IsConsolidateMultiOrder. An explicitly stored "False"
                // still reads as false.
                var value = Config.GetKeyValue(IsIncludeInnerCasesPropName, "true");
                // The fallback only affects what GetKeyValue hands back. An empty or whitespace
                // result still yields false, not true.
                if (string.IsNullOrWhiteSpace(value))
                    return false;
                if (value.ToLower() == "true")
                    return true;
                return false;
            }
            set
            {
                Config.SetKeyValue(IsIncludeInnerCasesPropName, value.ToString());
            }
        }

        private string IsConsolidateMultiOrderPropName = "RedwoodGeneralSetupShipmentOptionsIsConsolidateMultiOrder";
        public bool IsConsolidateMultiOrder
        {
            get
            {
                // Same "true" fallback and parsing as IsIncludeInnerCases.
                var value = Config.GetKeyValue(IsConsolidateMultiOrderPropName, "true");
                if (string.IsNullOrWhiteSpace(value))
                    return false;
                if (value.ToLower() == "true")
                    return true;
                return false;
            }
            set
            {
                Config.SetKeyValue(IsConsolidateMultiOrderPropName, value.ToString());
            }
        }
    }
}
