/*
 * Keeps one carrier's account and token details, each as a string under its own key, plus a token
 * expiry time, an enable flag and a rate limit. The strings come back as stored, with an empty
 * fallback, except Mode, which falls back to "Demo". Every getter and setter goes straight to the
 * store, so values outlive the object and two instances always agree.
 */
namespace EvlaVia.Configuration.SystemSetup.CarrierOptions
{    
    public class UPS
    {    
        /// <summary>
        /// The key strings are the stored identity; renaming one strands any value already saved
        /// under the old key.
        /// </summary>
        private string AccessTokenPropName = "CarrierOptionsUPSAccessToken";        
        public string AccessToken
        {            
            get => Config.GetKeyValue(AccessTokenPropName, "");            
            set => Config.SetKeyValue(AccessTokenPropName, value);        
        }         
        
        private string TokenResponsePropName = "CarrierOptionsUPSTokenResponse";           
        public string TokenResponse        
        {           
            get => Config.GetKeyValue(TokenResponsePropName, "");            
            set => Config.SetKeyValue(TokenResponsePropName, value);        
        }       
        
        private string ExpiryDatePropName = "CarrierOptionsUPSExpiryDate";
        public System.DateTime ExpiryDate
        {
            get
            {
                var val = Config.GetKeyValue(ExpiryDatePropName, "");
                System.DateTime parsedDate = System.DateTime.Now;
                // The setter writes DateTime.ToString and the getter reads with TryParse, both in
                // the current culture, so milliseconds are dropped: 10:15:30.750 comes back as
                // 10:15:30. When the text is empty or does not parse, TryParse sets parsedDate to
                // DateTime.MinValue, and that is what is returned.
                System.DateTime.TryParse(val, out parsedDate);
                return parsedDate;
            }
            set => Config.SetKeyValue(ExpiryDatePropName, value.ToString());
        }

        private string AccessKeyPropName = "CarrierOptionsUPSAccessKey";
        public string AccessKey
        {
            get => Config.GetKeyValue(AccessKeyPropName, "");
            set => Config.SetKeyValue(AccessKeyPropName, value);
        }

        private string AccountNoPropName = "CarrierOptionsUPSAccountNo";
        public string AccountNo
        {
            get => Config.GetKeyValue(AccountNoPropName, "");
            set => Config.SetKeyValue(AccountNoPropName, value);
        }

        private string UserIdPropName = "CarrierOptionsUPSUserId";
        public string UserId
        {
            get => Config.GetKeyValue(UserIdPropName, "");
            set => Config.SetKeyValue(UserIdPropName, value);
        }

        private string PasswordPropName = "CarrierOptionsUPSPassword";
        public string Password
        {
            get => Config.GetKeyValue(PasswordPropName, "");
            set => Config.SetKeyValue(PasswordPropName, value);
        }

        private string ModePropName = "CarrierOptionsUPSMode";
        public string Mode
        {
            // While nothing is stored the mode reads as "Demo"; the setter stores any string it is
            // given, with no check against a set of modes.
            get => Config.GetKeyValue(ModePropName, "Demo");
            set => Config.SetKeyValue(ModePropName, value);
        }

        private string IsEnabledPropName = "CarrierOptionsUPSIsEnabled";
        public bool IsEnabled
        {
            get
            {
                // Blank text means false; any other text is true only if it equals "true" ignoring
                // case, so the setter's "True" round-trips.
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

        private string IsRateLimitEnabledPropName = "CarrierOptionsUPSIsRateLimitEnabled";
        public bool IsRateLimitEnabled
        {
            get
            {
                var val = Config.GetKeyValue(IsRateLimitEnabledPropName, "");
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
            set => Config.SetKeyValue(IsRateLimitEnabledPropName, value.ToString());
        }

        private string MaxRequestsPerMinutePropName = "CarrierOptionsUPSMaxRequestsPerMinute";
        public int MaxRequestsPerMinute
        {
            get
            {
                var val = Config.GetKeyValue(MaxRequestsPerMinutePropName, "");
                int parsedMax = 0;
                // TryParse turns empty, non-numeric or out-of-range text into 0, so a missing
                // limit reads as 0 rather than throwing; negative numbers parse and are returned
                // as they are.
                if (int.TryParse(val, out parsedMax))
                {
                    return parsedMax;
                }
                else
                {
                    return 0;
                }
            }
            set => Config.SetKeyValue(MaxRequestsPerMinutePropName, value.ToString());
        }
    }
}
