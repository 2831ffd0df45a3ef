/*
 * Holds a postal carrier's string settings, all with empty fallbacks except Mode, which falls back
 * to "Demo", plus an enable flag stored as text.
 */
namespace EvlaVia.Configuration.SystemSetup.CarrierOptions
{
    public class USPS
    {
        public string SelectedApiProvider
        {
            // The key is written inline rather than kept in a field, and unlike the other keys
            // here it has no USPS part, so any code using the same literal shares this value.
            get => Config.GetKeyValue("CarrierOptionsPostalApiProvider", "");
            set => Config.SetKeyValue("CarrierOptionsPostalApiProvider", value);
        }

        private string UserIdPropName = "CarrierOptionsUSPSUserId";
        public string UserId
        {
            get => Config.GetKeyValue(UserIdPropName, "");
            set => Config.SetKeyValue(UserIdPropName, value);
        }

        private string ModePropName = "CarrierOptionsUSPSMode";
        public string Mode
        {
            get => Config.GetKeyValue(ModePropName, "Demo");
            set => Config.SetKeyValue(ModePropName, value);
        }

        private string IsEnabledPropName = "CarrierOptionsUSPSIsEnabled";
        public bool IsEnabled
        {
            get
            {
                // Blank text gives false; otherwise a case-insensitive match on "true" decides.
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

        /// <summary>
        /// The key ends in Pwd while the property is Password; the key text is what the store uses.
        /// </summary>
        private string PwdPropName = "CarrierOptionsUSPSPwd";
        public string Password
        {
            get => Config.GetKeyValue(PwdPropName, "");
            set => Config.SetKeyValue(PwdPropName, value);
        }
        
        private string BaseUrlPropName = "CarrierOptionsUSPSBaseUrl";
        public string BaseUrl
        {
            get => Config.GetKeyValue(BaseUrlPropName, "");
            set => Config.SetKeyValue(BaseUrlPropName, value);
        }
    }
}
