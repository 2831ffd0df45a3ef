/*
 * Exposes the carrier's API options as properties that read or write through Config on every
 * access, so an instance caches nothing and two instances reach the same stored entries. Each
 * property pairs with a private field holding its key string. That string, not the property name,
 * decides which stored entry is used, so changing it leaves values saved under the old key unread.
 * Strings pass straight through, while flags are saved as text and parsed back on read.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using System;

namespace EvlaVia.Configuration.Carrier.SwanLeap.GeneralSetup
{
    public class APIOptions
    {       
        /// <summary>
        /// ApiKey is stored under a key ending in UserID; keep that string as is so values saved
        /// earlier still load.
        /// </summary>
        string ApiKeyPropName = "EvneRoGeneralSetupAPIOptionsUserID";
        public string ApiKey
        {
            get { return Config.GetKeyValue(ApiKeyPropName, ""); }
            set { Config.SetKeyValue(ApiKeyPropName, value); }
        }

        string EquipmentTypePropName = "EvneRoGeneralSetupAPIOptionsEquipmentType";
        public string EquipmentType
        {
            get { return Config.GetKeyValue(EquipmentTypePropName, ""); }
            set { Config.SetKeyValue(EquipmentTypePropName, value); }
        }

        string PackageTypePropName = "EvneRoGeneralSetupAPIOptionsPackageType";
        public string PackageType
        {
            get { return Config.GetKeyValue(PackageTypePropName, ""); }
            set { Config.SetKeyValue(PackageTypePropName, value); }
        }

        string BillingIDPropName = "EvneRoGeneralSetupAPIOptionsBillingID";
        public string BillingID
        {
            get { return Config.GetKeyValue(BillingIDPropName, ""); }
            set { Config.SetKeyValue(BillingIDPropName, value); }
        }

        string ModePropName = "EvneRoGeneralSetupAPIOptionsMode";
        public string Mode
        {
            // The fallback is the name of the enum's Test member, "Test"; the result is text, so
            // callers wanting the enum must parse it.
            get { return Config.GetKeyValue(ModePropName, SwanLeapShipmentMode.Test.ToString()); }
            set { Config.SetKeyValue(ModePropName, value); }
        }

        string IsHighlightSODirectedCarrierPropName = "EvneRoGeneralSetupAPIOptionsIsHighlightSODirectedCarrier";
        public bool IsHighlightSODirectedCarrier
        {
            get {
                // Parsing rule for every flag here: null, empty or whitespace gives false, "true"
                // in any letter case gives true, and any other text such as "yes" or "1" gives
                // false.
                var v = Config.GetKeyValue(IsHighlightSODirectedCarrierPropName, "");
                if (string.IsNullOrWhiteSpace(v))
                    return false;
                if (v.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            // bool.ToString writes "True" or "False"; because the getter lowercases before
            // comparing, setting true and then reading returns true.
            set { Config.SetKeyValue(IsHighlightSODirectedCarrierPropName, value.ToString()); }
        }


        string IsCreateLoadPendingStatusPropName = "EvneRoGeneralSetupAPIOptionsIsCreateLoadPendingStatus";
        public bool IsCreateLoadPendingStatus
        {
            get
            {
                // The value is not trimmed, so a stored " true" with a leading space reads as
                // false.
                var v = Config.GetKeyValue(IsCreateLoadPendingStatusPropName, "");
                if (string.IsNullOrWhiteSpace(v))
                    return false;
                if (v.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsCreateLoadPendingStatusPropName, value.ToString()); }
        }


        string IsPrintBOLPropName = "EvneRoGeneralSetupAPIOptionsIsPrintBOL";
        public bool IsPrintBOL
        {
            get
            {
                // Same rule as the other flags; an entry that was never set reads false.
                var v = Config.GetKeyValue(IsPrintBOLPropName, "");
                if (string.IsNullOrWhiteSpace(v))
                    return false;
                if (v.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsPrintBOLPropName, value.ToString()); }
        }

        /// <summary>
        /// This flag's key omits the Is prefix the other flag keys carry; the stored entry is found
        /// only by this exact string.
        /// </summary>
        string IsDisplayLineItemsPropName = "EvneRoGeneralSetupAPIOptionsDisplayLineItems";
        public bool IsDisplayLineItems
        {
            get
            {
                var v = Config.GetKeyValue(IsDisplayLineItemsPropName, "");
                if (string.IsNullOrWhiteSpace(v))
                    return false;
                if (v.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsDisplayLineItemsPropName, value.ToString()); }
        }

        string IsWaitForDispatchPropName = "EvneRoGeneralSetupAPIOptionsIsWaitForDispatch";
        public bool IsWaitForDispatch
        {
            get
            {
                // An empty string, the fallback passed here, is blank and so also reads false.
                var v = Config.GetKeyValue(IsWaitForDispatchPropName, "");
                if (string.IsNullOrWhiteSpace(v))
                    return false;
                if (v.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsWaitForDispatchPropName, value.ToString()); }
        }

        string SecPropName = "EvneRoGeneralSetupAPIOptionsSec";
        /// <summary>
        /// Plain text pass-through with no parsing or validation.
        /// </summary>
        public string Sec
        {
            get { return Config.GetKeyValue(SecPropName, ""); }
            set { Config.SetKeyValue(SecPropName, value); }
        }

        string IsExpandOriginPropName = "EvneRoGeneralSetupAPIOptionsIsExpandOrigin";
        public bool IsExpandOrigin
        {
            get
            {
                // IsExpandOrigin and IsExpandDestination use separate keys, so each can be enabled
                // without the other.
                var v = Config.GetKeyValue(IsExpandOriginPropName, "");
                if (string.IsNullOrWhiteSpace(v))
                    return false;
                if (v.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsExpandOriginPropName, value.ToString()); }
        }

        string IsExpandDestinationPropName = "EvneRoGeneralSetupAPIOptionsIsExpandDestination";
        public bool IsExpandDestination
        {
            get
            {
                var v = Config.GetKeyValue(IsExpandDestinationPropName, "");
                if (string.IsNullOrWhiteSpace(v))
                    return false;
                if (v.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsExpandDestinationPropName, value.ToString()); }
        }
    }
}
