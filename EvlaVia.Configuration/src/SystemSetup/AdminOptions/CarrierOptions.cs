/*
 * Exposes carrier-related admin settings as typed properties over the string key-value store in
 * Config. Reads go through Config.GetSharedValue with a default, and writes go through
 * Config.SetValue. Each property's stored key is the text in its private field, so changing that
 * text points the property at a different stored entry. Boolean properties store bool.ToString()
 * and treat only a case-insensitive "true" as set.
 */
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.SystemSetup.AdminOptions
{
    public class CarrierOptions
    {
        /// <summary>
        /// This key starts with OperatorOptions rather than CarrierOptions; changing it would
        /// orphan values already saved under this name.
        /// </summary>
        private string ClearFedExScreenToBeginTransactionPropName = "OperatorOptionsClearFedExScreenToBeginTransaction";
        /// <summary>
        /// A missing or blank value, or any text other than "true" in any letter case, reads as
        /// false. The setter writes "True" or "False", which the ToLower comparison reads back
        /// correctly.
        /// </summary>
        public bool IsClearFedExScreenToBeginTransaction
        {
            get
            {
                string clr = Config.GetSharedValue(ClearFedExScreenToBeginTransactionPropName, "");
                if (string.IsNullOrWhiteSpace(clr))
                {
                    return false;
                }
                if (clr.ToLower() == "true")
                {
                    return true;
                }
                return false;
            }
            set
            {
                Config.SetValue(ClearFedExScreenToBeginTransactionPropName, value.ToString());
            }
        }

        private string DeActivateWeightInUPSMapPropName = "CarrierOptionsDeActivateWeightInUPSMap";
        /// <summary>
        /// Uses the key field declared further down. Field initializers all run before any property
        /// can be read, so declaration order has no effect.
        /// </summary>
        public bool IsUtilizeSenderAddressInFedExMap
        {
            get
            {
                string clr = Config.GetSharedValue(UtilizeSenderAddressInFedExMap, "");
                if (string.IsNullOrWhiteSpace(clr))
                {
                    return false;
                }
                if (clr.ToLower() == "true")
                {
                    return true;
                }
                return false;
            }
            set
            {
                Config.SetValue(UtilizeSenderAddressInFedExMap, value.ToString());
            }
        }
        public bool IsDeActivateWeightInUPSMap
        {
            get
            {
                string clr = Config.GetSharedValue(DeActivateWeightInUPSMapPropName, "");
                if (string.IsNullOrWhiteSpace(clr))
                {
                    return false;
                }
                if (clr.ToLower() == "true")
                {
                    return true;
                }
                return false;
            }
            set
            {
                Config.SetValue(DeActivateWeightInUPSMapPropName, value.ToString());
            }
        }

        private string DontOverwriteCarrierMapsPropName = "CarrierOptionsDontOverwriteCarrierMaps";
        /// <summary>
        /// Uses the same parsing as the other flags: only a stored "true", in any case, gives true.
        /// </summary>
        public bool DontOverwriteCarrierMaps
        {
            get
            {
                string clr = Config.GetSharedValue(DontOverwriteCarrierMapsPropName, "");
                if (string.IsNullOrWhiteSpace(clr))
                {
                    return false;
                }
                if (clr.ToLower() == "true")
                {
                    return true;
                }
                return false;
            }
            set
            {
                Config.SetValue(DontOverwriteCarrierMapsPropName, value.ToString());
            }
        }

        private string FedExStartupFieldPropName = "CarrierOptionsFedExStartupField";
        /// <summary>
        /// Returns the stored text as is, or the name of FedExStartup.None when nothing is stored.
        /// The setter accepts any string without checking it against the enum.
        /// </summary>
        public string FedExStartupField
        {
            get
            {
                return Config.GetSharedValue(FedExStartupFieldPropName, FedExStartup.None.ToString());
            }
            set
            {
                Config.SetValue(FedExStartupFieldPropName, value);
            }
        }

        private string ERPShipCodeOverridePropName = "CarrierOptionsERPShipCodeOverride";
        /// <summary>
        /// Returns an empty string when unset; values are stored and returned without trimming or
        /// validation.
        /// </summary>
        public string ERPShipCodeOverride
        {
            get
            {
                return Config.GetSharedValue(ERPShipCodeOverridePropName, "");
            }
            set
            {
                Config.SetValue(ERPShipCodeOverridePropName, value);
            }
        }

        private string AutoCheckForValidUPSExportSettingName = "CarrierOptionsAutoCheckForValidUPSExportSetting";
        public bool IsAutoCheckForValidUPSExportSetting
        {
            get
            {
                string clr = Config.GetSharedValue(AutoCheckForValidUPSExportSettingName, "");
                if (string.IsNullOrWhiteSpace(clr))
                {
                    return false;
                }
                if (clr.ToLower() == "true")
                {
                    return true;
                }
                return false;
            }
            set
            {
                Config.SetValue(AutoCheckForValidUPSExportSettingName, value.ToString());
            }
        }

        /// <summary>
        /// Key read and written by IsUtilizeSenderAddressInFedExMap.
        /// </summary>
        private string UtilizeSenderAddressInFedExMap = "CarrierOptionsUtilizeSenderAddressInFedExMap";
        private string CloseImportBoxAfterResetPropName = "CarrierOptionsCloseImportBoxAfterReset";
        public bool CloseImportBoxAfterReset
        {
            get
            {
                string clr = Config.GetSharedValue(CloseImportBoxAfterResetPropName, "");
                if (string.IsNullOrWhiteSpace(clr))
                {
                    return false;
                }
                if (clr.ToLower() == "true")
                {
                    return true;
                }
                return false;
            }
            set
            {
                Config.SetValue(CloseImportBoxAfterResetPropName, value.ToString());
            }
        }
    }
}
