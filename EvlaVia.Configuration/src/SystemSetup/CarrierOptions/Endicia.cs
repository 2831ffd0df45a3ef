/*
 * Keeps a postal account's token, credentials, client id and mode as strings, along with a token
 * expiry time and an enable flag. Each property goes to the shared store on every access, so
 * nothing is held in the object and values persist across instances.
 */
namespace EvlaVia.Configuration.SystemSetup.CarrierOptions
{
    public class Endicia
    {
        /// <summary>
        /// Key names are the stored identity; renaming one loses access to what was saved under it.
        /// </summary>
        private string AccessTokenPropName = "CarrierOptionsEndiciaAccessToken";
        public string AccessToken
        {
            get => Config.GetKeyValue(AccessTokenPropName, "");
            set => Config.SetKeyValue(AccessTokenPropName, value);
        }
        private string TokenResponsePropName = "CarrierOptionsEndiciaTokenResponse";
        public string TokenResponse
        {
            get => Config.GetKeyValue(TokenResponsePropName, "");
            set => Config.SetKeyValue(TokenResponsePropName, value);
        }

        private string ExpiryDatePropName = "CarrierOptionsEndiciaExpiryDate";
        public System.DateTime ExpiryDate
        {
            get
            {
                var val = Config.GetKeyValue(ExpiryDatePropName, "");
                System.DateTime parsedDate = System.DateTime.Now;
                // TryParse assigns parsedDate even when it fails, giving DateTime.MinValue for
                // empty or unreadable text. A good value round-trips through ToString and TryParse
                // in the current culture but loses fractions of a second, so 08:00:00.900 reads
                // back as 08:00:00.
                System.DateTime.TryParse(val, out parsedDate);
                return parsedDate;
            }
            set => Config.SetKeyValue(ExpiryDatePropName, value.ToString());
        }

        private string AccessKeyPropName = "CarrierOptionsEndiciaAccessKey";
        public string AccessKey
        {
            get => Config.GetKeyValue(AccessKeyPropName, "");
            set => Config.SetKeyValue(AccessKeyPropName, value);
        }

        private string AccountNoPropName = "CarrierOptionsEndiciaAccountNo";
        public string AccountNo
        {
            get => Config.GetKeyValue(AccountNoPropName, "");
            set => Config.SetKeyValue(AccountNoPropName, value);
        }

        private string UserIdPropName = "CarrierOptionsEndiciaUserId";
        public string UserId
        {
            get => Config.GetKeyValue(UserIdPropName, "");
            set => Config.SetKeyValue(UserIdPropName, value);
        }

        private string PasswordPropName = "CarrierOptionsEndiciaPassword";
        public string Password
        {
            get => Config.GetKeyValue(PasswordPropName, "");
            set => Config.SetKeyValue(PasswordPropName, value);
        }

        private string ModePropName = "CarrierOptionsEndiciaMode";
        public string Mode
        {
            // Falls back to "Demo" while the key is unset.
            get => Config.GetKeyValue(ModePropName, "Demo");
            set => Config.SetKeyValue(ModePropName, value);
        }

        private string IsEnabledPropName = "CarrierOptionsEndiciaIsEnabled";
        public bool IsEnabled
        {
            get
            {
                var val = Config.GetKeyValue(IsEnabledPropName, "");
                // Blank or whitespace text means false; other text must equal "true" ignoring
                // case, as the setter's "True" does.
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

        private string ClientIdPropName = "CarrierOptionsEndiciaClientId";
        public string ClientId
        {
            // Returned exactly as stored, with an empty fallback, like the other credential
            // strings.
            get => Config.GetKeyValue(ClientIdPropName, "");
            set => Config.SetKeyValue(ClientIdPropName, value);
        }
    }
}
