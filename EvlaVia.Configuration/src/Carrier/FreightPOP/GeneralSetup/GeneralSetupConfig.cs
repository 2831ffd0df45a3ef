/*
 * Exposes the freight broker's general setup as typed properties in groups for login and display
 * options, dock hours and handling and delivery instructions. GeneralSetupConfig creates these
 * groups together with a ShipmentOptions instance. Each property reads or writes one named key
 * through the static Config calls on every access, so values are never cached and all instances
 * share them. Flags are saved as bool.ToString() text and parsed back by comparing the lowered
 * text with "true". Numeric-looking display settings stay strings and are passed through
 * untouched.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FreightPOP.GeneralSetup
{
    using Configuration = EvlaVia.Configuration.Config;

    /// <summary>
    /// Mixes credentials, lookup codes, display sizes and flags. Two of the flags default to true,
    /// while the rest default to false.
    /// </summary>
    public class APIOptions
    {
        /// <summary>
        /// Key strings must stay exactly as written. IsDisplayLineItems is stored under a key
        /// without the Is prefix, so search for the key text, not the property name.
        /// </summary>
        private string IsFixedUserNamePropName = "FreightPOPGeneralSetupAPIOptionsIsFixedUserName";
        private string UserNamePropName = "FreightPOPGeneralSetupAPIOptionsUserName";
        private string IsFixedPasswordPropName = "FreightPOPGeneralSetupAPIOptionsIsFixedPassword";
        private string PasswordPropName = "FreightPOPGeneralSetupAPIOptionsPassword";
        private string EquipmentTypePropName = "FreightPOPGeneralSetupAPIOptionsEquipmentType";
        private string PackageTypePropName = "FreightPOPGeneralSetupAPIOptionsPackageType";
		private string ZoomPropName = "FreightPOPGeneralSetupAPIOptionsZoom";
		private string BottomHeightPropName = "FreightPOPGeneralSetupAPIOptionsBottomHeight";
		private string ModePropName = "FreightPOPGeneralSetupAPIOptionsMode";
        private string GLCodePropName = "FreightPOPGeneralSetupAPIOptionsGLCode";
        private string IsHighlightSODirectedCarrierPropName = "FreightPOPGeneralSetupAPIOptionsIsHighlightSODirectedCarrier";
        private string IsCreateLoadPendingStatusPropName = "FreightPOPGeneralSetupAPIOptionsIsCreateLoadPendingStatus";
        private string IsPrintBOLPropName = "FreightPOPGeneralSetupAPIOptionsIsPrintBOL";
        private string IsDisplayLineItemsPropName = "FreightPOPGeneralSetupAPIOptionsDisplayLineItems";
        private string IsWaitForDispatchPropName = "FreightPOPGeneralSetupAPIOptionsIsWaitForDispatch";
        private string SecPropName = "FreightPOPGeneralSetupAPIOptionsSec";

        private string IsExpandOriginPropName = "FreightPOPGeneralSetupAPIOptionsIsExpandOrigin";
        private string IsExpandDestinationPropName = "FreightPOPGeneralSetupAPIOptionsIsExpandDestination";
        

        public bool IsFixedUserName
        {
            get
            {
                // The default passed is "true", so this reads true until something else is saved.
                // Once the setter writes "False", it reads false.
                string value = Configuration.GetKeyValue(IsFixedUserNamePropName, "true");

                // Whitespace or empty text reads false. Any other text is true only if it lowers
                // to "true", so "True", "TRUE" and "true" all count, while "1" does not.
                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            // Writes "True" or "False"; the getter's ToLower lets that capitalised form
            // round-trip.
            set { Configuration.SetKeyValue(IsFixedUserNamePropName, value.ToString()); }
        }

        public String UserName
        {
            get { return Configuration.GetKeyValue(UserNamePropName, ""); }
            set { Configuration.SetKeyValue(UserNamePropName, value); }
        }

        public bool IsFixedPassword
        {
            get
            {
                // Same rule as IsFixedUserName, including the "true" default.
                string value = Configuration.GetKeyValue(IsFixedPasswordPropName, "true");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsFixedPasswordPropName, value.ToString()); }
        }

        public String Password
        {
            // Passed through as text in both directions, like UserName.
            get { return Configuration.GetKeyValue(PasswordPropName, ""); }
            set { Configuration.SetKeyValue(PasswordPropName, value); }
        }

        public String EquipmentType
        {
            get { return Configuration.GetKeyValue(EquipmentTypePropName, ""); }
            set { Configuration.SetKeyValue(EquipmentTypePropName, value); }
        }

        public String PackageType
        {
            get { return Configuration.GetKeyValue(PackageTypePropName, ""); }
            set { Configuration.SetKeyValue(PackageTypePropName, value); }
        }

        public String Zoom
        {
            // The default "90" is returned as text. Callers that need a number must parse it and
            // handle text that does not parse.
            get { return Configuration.GetKeyValue(ZoomPropName, "90"); }
            set { Configuration.SetKeyValue(ZoomPropName, value); }
        }

        public String BottomHeight
        {
            // The default "100" is kept as text in the same way as Zoom.
            get { return Configuration.GetKeyValue(BottomHeightPropName, "100"); }
            set { Configuration.SetKeyValue(BottomHeightPropName, value); }
        }

        public String Mode
        {
            // The default is the enum member name, so an unset mode reads as "Test". Any text
            // saved through the setter is returned as is, even if it names no enum member.
            get { return Configuration.GetKeyValue(ModePropName, Common.Enums.FreightPopShipmentMode.Staging.ToString()); }
            set { Configuration.SetKeyValue(ModePropName, value); }
        }

        public String GLCode
        {
            get { return Configuration.GetKeyValue(GLCodePropName, ""); }
            set { Configuration.SetKeyValue(GLCodePropName, value); }
        }

        public bool IsHighlightSODirectedCarrier
        {
            get
            {
                // Unlike the flags at the top, this defaults to empty text, so it reads false
                // until text lowering to "true" is saved.
                string value = Configuration.GetKeyValue(IsHighlightSODirectedCarrierPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsHighlightSODirectedCarrierPropName, value.ToString()); }
        }

        public bool IsCreateLoadPendingStatus
        {
            get
            {
                string value = Configuration.GetKeyValue(IsCreateLoadPendingStatusPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsCreateLoadPendingStatusPropName, value.ToString()); }
        }

        public bool IsPrintBOL
        {
            get
            {
                string value = Configuration.GetKeyValue(IsPrintBOLPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsPrintBOLPropName, value.ToString()); }
        }

        public bool IsDisplayLineItems
        {
            get
            {
                string value = Configuration.GetKeyValue(IsDisplayLineItemsPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsDisplayLineItemsPropName, value.ToString()); }
        }

        public bool IsWaitForDispatch
        {
            get
            {
                // Parsed like the other flags: any saved text other than "true" in some letter
                // case, for example "False" or "yes", reads false.
                string value = Configuration.GetKeyValue(IsWaitForDispatchPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsWaitForDispatchPropName, value.ToString()); }
        }

        public String Sec
        {
            // Raw text with an empty default, returned exactly as saved.
            get { return Configuration.GetKeyValue(SecPropName, ""); }
            set { Configuration.SetKeyValue(SecPropName, value); }
        }

        /// <summary>
        /// Origin and destination expansion are separate keys and can be set independently.
        /// </summary>
        public bool IsExpandOrigin
        {
            get
            {
                string value = Configuration.GetKeyValue(IsExpandOriginPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsExpandOriginPropName, value.ToString()); }
        }

        public bool IsExpandDestination
        {
            get
            {
                string value = Configuration.GetKeyValue(IsExpandDestinationPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsExpandDestinationPropName, value.ToString()); }
        }
    }

    /// <summary>
    /// Times are plain strings. Nothing here checks their format or that the opening time comes
    /// before the closing or pickup time.
    /// </summary>
    public class Dock
    {
        private string NamePropName = "FreightPOPGeneralSetupDockName";
        private string OpeningTimePropName = "FreightPOPGeneralSetupDockOpeningTime";
        private string ClosingTimePropName = "FreightPOPGeneralSetupDockClosingTime";
        private string PickUpTimePropName = "FreightPOPGeneralSetupDockPickUpTime";

        public string Name
        {
            get { return Configuration.GetKeyValue(NamePropName, ""); }
            set { Configuration.SetKeyValue(NamePropName, value); }
        }

        public string OpeningTime
        {
            get { return Configuration.GetKeyValue(OpeningTimePropName, ""); }
            set { Configuration.SetKeyValue(OpeningTimePropName, value); }
        }

        public string ClosingTime
        {
            get { return Configuration.GetKeyValue(ClosingTimePropName, ""); }
            set { Configuration.SetKeyValue(ClosingTimePropName, value); }
        }

        public string PickUpTime
        {
            get { return Configuration.GetKeyValue(PickUpTimePropName, ""); }
            set { Configuration.SetKeyValue(PickUpTimePropName, value); }
        }
    }

    public class GeneralSetupConfig
    {
        /// <summary>
        /// Constructing the root creates all four groups, so callers can reach any setting without
        /// a null check. Replacing a group later changes no stored value, since groups keep none.
        /// </summary>
        public GeneralSetupConfig()
        {
            ShipmentOptions = new ShipmentOptions();
            APIOptions = new APIOptions();
            Instructions = new Instructions();
            Dock = new Dock();
        }
        public ShipmentOptions ShipmentOptions { get; set; }
        public APIOptions APIOptions { get; set; }
        public Instructions Instructions { get; set; }
        public Dock Dock { get; set; }
    }

    /// <summary>
    /// Each text instruction is paired with an IsFixed flag. The two are stored under separate
    /// keys, and this class applies no link between them.
    /// </summary>
    public class Instructions
    {
        private string IsFixedHandlingPropName = "FreightPOPGeneralSetupInstructionsIsFixedHandling";
        private string HandlingPropName = "FreightPOPGeneralSetupInstructionsHandling";
        private string IsFixedDeliveryPropName = "FreightPOPGeneralSetupInstructionsIsFixedDelivery";
        private string DeliveryPropName = "FreightPOPGeneralSetupInstructionsDelivery";

        public bool IsFixedHandling
        {
            get
            {
                // Empty default, so an unsaved flag reads false.
                string value = Configuration.GetKeyValue(IsFixedHandlingPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsFixedHandlingPropName, value.ToString()); }
        }

        public String Handling
        {
            get { return Configuration.GetKeyValue(HandlingPropName, ""); }
            set { Configuration.SetKeyValue(HandlingPropName, value); }
        }

        public bool IsFixedDelivery
        {
            get
            {
                // Same parse and empty default as IsFixedHandling: only text that lowers to "true"
                // turns it on.
                string value = Configuration.GetKeyValue(IsFixedDeliveryPropName, "");

                if (string.IsNullOrWhiteSpace(value)) return false;
                else if (value.ToLower() == "true") return true;
                else return false;
            }
            set { Configuration.SetKeyValue(IsFixedDeliveryPropName, value.ToString()); }
        }

        public String Delivery
        {
            get { return Configuration.GetKeyValue(DeliveryPropName, ""); }
            set { Configuration.SetKeyValue(DeliveryPropName, value); }
        }
    }
}
