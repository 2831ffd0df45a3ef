/*
 * Holds the Redwood connection and display options: FTP transfer settings, API credentials and
 * identifiers, shipment mode, window layout numbers and several yes/no switches. Every property is
 * a thin pass-through to the shared settings store, calling Config.GetKeyValue on each read and
 * Config.SetKeyValue with Production: false on each write, so the object caches nothing and
 * reflects values saved elsewhere on the next read. Text options, including the port, zoom and
 * height, stay strings and are not parsed or range-checked here. Flags are parsed in their getters
 * so that only text lowercasing to "true" reads true, and setters store bool.ToString(), which
 * round-trips through that check.
 */
namespace EvlaVia.Configuration.Carrier.Redwood.GeneralSetup
{
    using EvlaVia.Common.Enums;

    public class APIOptions
    {
        #region FTPOptions

        #region Protocol

        /// <summary>
        /// The FTP keys use the prefix RedwoodGeneralSetupFTPOptions although they live in this
        /// class; saved values are found only under these exact strings.
        /// </summary>
        private string ProtocolPropName = "RedwoodGeneralSetupFTPOptionsProtocol";
        
        public string FTPProtocol
        {
            get => Config.GetKeyValue(this.ProtocolPropName, "");

            set => Config.SetKeyValue(this.ProtocolPropName, value, false);

        }

        #endregion

        #region Server

        private string FTPServerPropName = "RedwoodGeneralSetupFTPOptionsServer";

        public string FTPServer
        {
            get => Config.GetKeyValue(this.FTPServerPropName, "");

            set => Config.SetKeyValue(this.FTPServerPropName, value, false);
        }

        #endregion

        #region Port

        /// <summary>
        /// The port is kept as text, so "21", "" or "abc" are all stored as given; any conversion
        /// to a number happens in the caller.
        /// </summary>
        private string FTPortPropName = "RedwoodGeneralSetupFTPOptionsPort";

        public string FTPort
        {
            get => Config.GetKeyValue(this.FTPortPropName, "");

            set => Config.SetKeyValue(this.FTPortPropName, value, false);
        }

        #endregion

        #region Username

        private string FTPUsernamePropName = "RedwoodGeneralSetupFTPOptionsUsername";

        public string FTPUsername
        {
            get => Config.GetKeyValue(this.FTPUsernamePropName, "");

            set => Config.SetKeyValue(this.FTPUsernamePropName, value, false);
        }

        #endregion

        #region Password

        /// <summary>
        /// Kept apart from the API Password below under its own key, so changing one never alters
        /// the other.
        /// </summary>
        private string FTPasswordPropName = "RedwoodGeneralSetupFTPOptionsPassword";

        public string FTPassword
        {
            get => Config.GetKeyValue(this.FTPasswordPropName, "");

            set => Config.SetKeyValue(this.FTPasswordPropName, value, false);
        }

        #endregion

        #region Directory

        private string FTPDirectoryPropName = "RedwoodGeneralSetupFTPOptionsDirectory";

        public string FTPDirectory
        {
            get => Config.GetKeyValue(this.FTPDirectoryPropName, "");

            set => Config.SetKeyValue(this.FTPDirectoryPropName, value, false);
        }

        #endregion

        #endregion

        #region APIOptions

        #region IsFixedUserName

        /// <summary>
        /// Unlike the other flags in this class, this one passes "true" as its Default, so when the
        /// store yields that default the flag reads true; saving false writes "False", which then
        /// reads false.
        /// </summary>
        private string IsFixedUserNamePropName = "RedwoodGeneralSetupAPIOptionsIsFixedUserName";

        public bool IsFixedUserName
        {
            get
            {
                var value = Config.GetKeyValue(this.IsFixedUserNamePropName, "true");

                // A stored null, empty or whitespace value still reads false here, even though the
                // Default is "true".
                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsFixedUserNamePropName, value.ToString(), false);
        }
        #endregion

        #region UserName

        /// <summary>
        /// UserName and IsFixedUserName use separate keys, so setting the text never touches the
        /// flag.
        /// </summary>
        private string UserNamePropName = "RedwoodGeneralSetupAPIOptionsUserName";

        public string UserName
        {
            get => Config.GetKeyValue(this.UserNamePropName, "");

            set => Config.SetKeyValue(this.UserNamePropName, value, false);
        }

        #endregion

        #region IsFixedPassword

        private string IsFixedPasswordPropName = "RedwoodGeneralSetupAPIOptionsIsFixedPassword";

        public bool IsFixedPassword
        {
            get
            {
                // Also passes "true" as its Default, so like IsFixedUserName it reads true
                // whenever the store hands back that default.
                var value = Config.GetKeyValue(this.IsFixedPasswordPropName, "true");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsFixedPasswordPropName, value.ToString(), false);
        }

        #endregion

        #region Password

        /// <summary>
        /// API password, stored apart from FTPassword under its own key.
        /// </summary>
        private string PasswordPropName = "RedwoodGeneralSetupAPIOptionsPassword";

        public string Password
        {
            get => Config.GetKeyValue(this.PasswordPropName, "");

            set => Config.SetKeyValue(this.PasswordPropName, value, false);
        }
        #endregion

        #region EquipmentType

        /// <summary>
        /// EquipmentType and PackageType are free text; this class checks no list of allowed values
        /// for either.
        /// </summary>
        private string EquipmentTypePropName = "RedwoodGeneralSetupAPIOptionsEquipmentType";

        public string EquipmentType
        {
            get => Config.GetKeyValue(this.EquipmentTypePropName, "");

            set => Config.SetKeyValue(this.EquipmentTypePropName, value, false);
        }

        #endregion

        #region PackageType

        private string PackageTypePropName = "RedwoodGeneralSetupAPIOptionsPackageType";

        public string PackageType
        {
            get => Config.GetKeyValue(this.PackageTypePropName, "");

            set => Config.SetKeyValue(this.PackageTypePropName, value, false);
        }

        #endregion

        #region Zoom

        private string ZoomPropName = "RedwoodGeneralSetupAPIOptionsZoom";

        public string Zoom
        {
            // Passes "90" positionally as the default instead of the named Default: used
            // elsewhere; the value stays text, so a caller needing a number must parse it and
            // handle bad input.
            get => Config.GetKeyValue(this.ZoomPropName, "90");

            set => Config.SetKeyValue(this.ZoomPropName, value, false);
        }

        #endregion

        #region BottomHeight

        private string BottomHeightPropName = "RedwoodGeneralSetupAPIOptionsBottomHeight";

        public string BottomHeight
        {
            // Falls back to "100" the same way as Zoom and is likewise returned as text.
            get => Config.GetKeyValue(this.BottomHeightPropName, "100");

            set => Config.SetKeyValue(this.BottomHeightPropName, value, false);
        }

        #endregion

        #region Mode

        private string ModePropName = "RedwoodGeneralSetupAPIOptionsMode";

        public string Mode
        {
            // nameof turns RedwoodShipmentMode.LTL into the string "LTL" at compile time, so the
            // default follows a rename of that enum member while values already saved keep the old
            // text; the mode is stored as text, so any string can be saved.
            get => Config.GetKeyValue(this.ModePropName, nameof(RedwoodShipmentMode.LTL));

            set => Config.SetKeyValue(this.ModePropName, value, false);
        }

        #endregion

        #region APIKey

        private string APIKeyPropName = "RedwoodGeneralSetupAPIOptionsAPIKey";

        public string APIKey
        {
            // APIKey and ProcessId are plain text with an empty Default, so an empty result is
            // what an unset value looks like to callers.
            get => Config.GetKeyValue(this.APIKeyPropName, "");

            set => Config.SetKeyValue(this.APIKeyPropName, value, false);
        }

        #endregion

        #region ProcessId

        private string ProcessIdPropName = "RedwoodGeneralSetupAPIOptionsProcessId";

        public string ProcessId
        {
            get => Config.GetKeyValue(this.ProcessIdPropName, "");

            set => Config.SetKeyValue(this.ProcessIdPropName, value, false);
        }

        #endregion

        #region IsHighlightSODirectedCarrier

        private string IsHighlightSODirectedCarrierPropName = "RedwoodGeneralSetupAPIOptionsIsHighlightSODirectedCarrier";

        public bool IsHighlightSODirectedCarrier
        {
            get
            {
                // With the empty Default an unset flag reads false; a saved "False" lowercases to
                // "false", fails the check and also reads false.
                var value = Config.GetKeyValue(this.IsHighlightSODirectedCarrierPropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsHighlightSODirectedCarrierPropName, value.ToString(), false);
        }

        #endregion

        #region IsCreateLoadPendingStatus

        private string IsCreateLoadPendingStatusPropName = "RedwoodGeneralSetupAPIOptionsIsCreateLoadPendingStatus";

        public bool IsCreateLoadPendingStatus
        {
            get
            {
                var value = Config.GetKeyValue(this.IsCreateLoadPendingStatusPropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsCreateLoadPendingStatusPropName, value.ToString(), false);
        }

        #endregion

        #region IsPrintBOL

        private string IsPrintBOLPropName = "RedwoodGeneralSetupAPIOptionsIsPrintBOL";

        public bool IsPrintBOL
        {
            get
            {
                var value = Config.GetKeyValue(this.IsPrintBOLPropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsPrintBOLPropName, value.ToString(), false);
        }

        #endregion

        #region IsDisplayLineItems

        /// <summary>
        /// The stored key ends in DisplayLineItems without the Is prefix the property has; the key,
        /// not the property name, finds saved values, so it must stay as written.
        /// </summary>
        private string IsDisplayLineItemsPropName = "RedwoodGeneralSetupAPIOptionsDisplayLineItems";

        public bool IsDisplayLineItems
        {
            get
            {
                var value = Config.GetKeyValue(this.IsDisplayLineItemsPropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsDisplayLineItemsPropName, value.ToString(), false);
        }

        #endregion

        #region IsWaitForDispatch

        private string IsWaitForDispatchPropName = "RedwoodGeneralSetupAPIOptionsIsWaitForDispatch";

        public bool IsWaitForDispatch
        {
            get
            {
                // Only an exact "true" after lowercasing counts: " true" with a space or "yes"
                // reads false, because nothing trims the text or maps other spellings.
                var value = Config.GetKeyValue(this.IsWaitForDispatchPropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsWaitForDispatchPropName, value.ToString(), false);
        }

        #endregion

        #region Sec

        /// <summary>
        /// Sec is returned as stored text; nothing in this class parses or checks it.
        /// </summary>
        private string SecPropName = "RedwoodGeneralSetupAPIOptionsSec";

        public string Sec
        {
            get => Config.GetKeyValue(this.SecPropName, "");

            set => Config.SetKeyValue(this.SecPropName, value, false);
        }

        #endregion

        #region IsExpandOrigin

        /// <summary>
        /// IsExpandOrigin and IsExpandDestination use independent keys, so both, either or neither
        /// can be true.
        /// </summary>
        private string IsExpandOriginPropName = "RedwoodGeneralSetupAPIOptionsIsExpandOrigin";

        public bool IsExpandOrigin
        {
            get
            {
                var value = Config.GetKeyValue(this.IsExpandOriginPropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            // Writes "True" or "False", which the getter's lowercase comparison reads back
            // unchanged.
            set => Config.SetKeyValue(this.IsExpandOriginPropName, value.ToString(), false);
        }

        #endregion

        #region IsExpandDestination

        private string IsExpandDestinationPropName = "RedwoodGeneralSetupAPIOptionsIsExpandDestination";

        public bool IsExpandDestination
        {
            get
            {
                var value = Config.GetKeyValue(this.IsExpandDestinationPropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsExpandDestinationPropName, value.ToString(), false);
        }

        #endregion

        #endregion
    }
}
