/*
 * Keeps a carrier's credentials, printer choices and label and package settings as strings, plus
 * an enable flag and a shutdown flag. Only Mode has a non-empty fallback, "Demo"; the format and
 * unit settings fall back to empty here. Each property reads or writes the shared store directly,
 * so values persist and separate instances see the same data.
 */
namespace EvlaVia.Configuration.SystemSetup.CarrierOptions.Purolator
{
    public class PurolatorC
    {
        /// <summary>
        /// Each private field holds the store key; the key text, not the property name, is what
        /// existing saved values are found by.
        /// </summary>
        private string ApiKeyPropName = "CarrierOptionsPurolatorCApiKey";
        public string ApiKey
        {
            get => Config.GetKeyValue(ApiKeyPropName, "");
            set => Config.SetKeyValue(ApiKeyPropName, value);
        }

        private string UserTokenPropName = "CarrierOptionsPurolatorCUserToken";
        public string UserToken
        {
            get => Config.GetKeyValue(UserTokenPropName, "");
            set => Config.SetKeyValue(UserTokenPropName, value);
        }

        private string PasswordPropName = "CarrierOptionsPurolatorCPassword";
        public string Password
        {
            get => Config.GetKeyValue(PasswordPropName, "");
            set => Config.SetKeyValue(PasswordPropName, value);
        }

        private string ModePropName = "CarrierOptionsPurolatorCMode";
        public string Mode
        {
            get => Config.GetKeyValue(ModePropName, "Demo");
            set => Config.SetKeyValue(ModePropName, value);
        }

        private string IsEnabledPropName = "CarrierOptionsPurolatorCIsEnabled";
        public bool IsEnabled
        {
            get
            {
                // Empty or whitespace text means false; other text must equal "true" after
                // lowercasing, so the "True" written by the setter reads back true and "yes" reads
                // false.
                var val = Config.GetKeyValue(IsEnabledPropName, "");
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
            set => Config.SetKeyValue(IsEnabledPropName, value.ToString());
        }

        private string LabelPrinterPropName = "CarrierOptionsPurolatorCLabelPrinter";
        public string LabelPrinter
        {
            get => Config.GetKeyValue(LabelPrinterPropName, "");
            set => Config.SetKeyValue(LabelPrinterPropName, value);
        }

        private string ManifestPrinterPropName = "CarrierOptionsPurolatorCManifestPrinter";
        public string ManifestPrinter
        {
            get => Config.GetKeyValue(ManifestPrinterPropName, "");
            set => Config.SetKeyValue(ManifestPrinterPropName, value);
        }

        private string LabelFormatPropName = "CarrierOptionsPurolatorCLabelFormat";
        public string LabelFormat
        {
            // Falls back to an empty string rather than a format name, so callers see an empty
            // string until a format is saved.
            get => Config.GetKeyValue(LabelFormatPropName, "");
            set => Config.SetKeyValue(LabelFormatPropName, value);
        }

        private string PackageUoMPropName = "CarrierOptionsPurolatorCPackageUoM";
        public string PackageUom
        {
            get => Config.GetKeyValue(PackageUoMPropName, "");
            set => Config.SetKeyValue(PackageUoMPropName, value);
        }

        private string UtilityShutdownPropName = "CarrierOptionsPurolatorCUtilityShutdown";
        public bool IsUtilityShutdown
        {
            get
            {
                // The same parsing as IsEnabled under its own key; the text is not trimmed, so
                // "true " reads false.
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
            // Stores bool.ToString(), giving "True" or "False" in the store.
            set => Config.SetKeyValue(UtilityShutdownPropName, value.ToString());
        }
    }
}
