/*
 * Keeps a carrier portal's login, label and package defaults and two behaviour flags in the shared
 * store, read fresh on every access. The password is the only value that passes through
 * EncryptionHelper on the way in and out. The rest are stored as given, with fallbacks of "Demo",
 * "ZPL", "LB & IN" and "Box" where a default exists.
 */
using EvlaVia.Common.Helpers;

namespace EvlaVia.Configuration.SystemSetup.CarrierOptions.SpeeDee
{
    public class SpeeDeePortal
    {
        private string UserNamePropName = "CarrierOptionsSpeeDeePortalUserName";
        public string UserName
        {
            get => Config.GetKeyValue(UserNamePropName, "");
            set => Config.SetKeyValue(UserNamePropName, value);
        }

        private string PasswordPropName = "CarrierOptionsSpeeDeePortalPassword";
        public string Password
        {
            // Reading hands the stored text, or the empty fallback, to
            // EncryptionHelper.DecryptSetting, and writing stores whatever EncryptSetting returns.
            // Text written to this key by any other route is still passed to DecryptSetting when
            // read.
            get => EncryptionHelper.DecryptSetting(Config.GetKeyValue(PasswordPropName, ""));
            set => Config.SetKeyValue(PasswordPropName, EncryptionHelper.EncryptSetting(value));
        }

        private string ModePropName = "CarrierOptionsSpeeDeePortalMode";
        public string Mode
        {
            get => Config.GetKeyValue(ModePropName, "Demo");
            set => Config.SetKeyValue(ModePropName, value);
        }

        private string LabelPrinterPropName = "CarrierOptionsSpeeDeePortalLabelPrinter";
        public string LabelPrinter
        {
            get => Config.GetKeyValue(LabelPrinterPropName, "");
            set => Config.SetKeyValue(LabelPrinterPropName, value);
        }

        private string LabelFormatPropName = "CarrierOptionsSpeeDeePortalLabelFormat";
        public string LabelFormat
        {
            get => Config.GetKeyValue(LabelFormatPropName, "ZPL");
            set => Config.SetKeyValue(LabelFormatPropName, value);
        }

        private string PackageUoMPropName = "CarrierOptionsSpeeDeePortalPackageUoM";
        public string PackageUom
        {
            // The fallback is one string holding both units; the store keeps whatever text the
            // setter receives, with no check against known pairs.
            get => Config.GetKeyValue(PackageUoMPropName, "LB & IN"); // LB & IN
            set => Config.SetKeyValue(PackageUoMPropName, value);
        }

        private string DefaultParcelTypePropName = "CarrierOptionsSpeeDeePortalDefaultParcelType";
        public string DefaultParcelType
        {
            get => Config.GetKeyValue(DefaultParcelTypePropName, "Box");
            set => Config.SetKeyValue(DefaultParcelTypePropName, value);
        }

        private string UtilityShutdownPropName = "CarrierOptionsSpeeDeePortalUtilityShutdown";
        public bool IsUtilityShutdown
        {
            get
            {
                // Blank text means false; otherwise the text is lowercased and compared to "true"
                // without trimming, so " true" reads false.
                var val = Config.GetKeyValue(UtilityShutdownPropName, "");
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    if (val.ToLower() == "true") return true;
                    else return false;
                }
            }
            set => Config.SetKeyValue(UtilityShutdownPropName, value.ToString());
        }

        private string StartWithEmptyPackageListPropName = "CarrierOptionsSpeeDeePortalStartWithEmptyPackageList";
        public bool IsStartWithEmptyPackageList
        {
            get
            {
                var val = Config.GetKeyValue(StartWithEmptyPackageListPropName, "");
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    // Unlike the flag above, this one trims first, so text with surrounding spaces
                    // such as " True " still reads true.
                    return val.Trim().ToLower() == "true";
                }
            }
            set => Config.SetKeyValue(StartWithEmptyPackageListPropName, value.ToString());
        }
    }
}
