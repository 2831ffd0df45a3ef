/*
 * Stores one carrier's credentials and mode as strings with empty fallbacks, except Mode, which
 * falls back to "Demo", along with an enable flag and a per-minute request limit. Nothing is
 * cached: each access reads or writes the shared store, and the bools and the int are kept there
 * as their ToString text.
 */
namespace EvlaVia.Configuration.SystemSetup.CarrierOptions
{
    public class FedEx
    {
        /// <summary>
        /// Each private field is the store key for the property after it; changing the text leaves
        /// values saved under the old key unread.
        /// </summary>
        private string ApiKeyPropName = "CarrierOptionsFedExApiKey";        
        public string ApiKey        
        {            
            get => Config.GetKeyValue(ApiKeyPropName, "");            
            set => Config.SetKeyValue(ApiKeyPropName, value);        
        }         
                
        private string AccountNoPropName = "CarrierOptionsFedExAccountNo";        
        public string AccountNo        
        {            
            get => Config.GetKeyValue(AccountNoPropName, "");            
            set => Config.SetKeyValue(AccountNoPropName, value);        
        }          
        
        private string PasswordPropName = "CarrierOptionsFedExPassword";        
        public string Password        
        {            
            get => Config.GetKeyValue(PasswordPropName, "");            
            set => Config.SetKeyValue(PasswordPropName, value);        
        }          
        
        private string MeterNoPropName = "CarrierOptionsFedExMeterNo";        
        public string MeterNo        
        {            
            get => Config.GetKeyValue(MeterNoPropName, "");            
            set => Config.SetKeyValue(MeterNoPropName, value);        
        }          
        
        private string ModePropName = "CarrierOptionsFedExMode";        
        public string Mode        
        {            
            // Unset, the mode reads as "Demo"; the store keeps any string the setter is given.
            get => Config.GetKeyValue(ModePropName, "Demo");            
            set => Config.SetKeyValue(ModePropName, value);        
        }          
        
        private string IsEnabledPropName = "CarrierOptionsFedExIsEnabled";        
        public bool IsEnabled        
        {            
            get          
            {                
                // Null or whitespace gives false before any comparison. Other text is lowercased
                // with the current culture and must equal "true", so "True" and "TRUE" pass while
                // "yes" or "1" give false.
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
        
        private string IsRateLimitEnabledPropName = "CarrierOptionsFedExIsRateLimitEnabled";        
        public bool IsRateLimitEnabled        
        {            
            get            
            {                
                // Works like IsEnabled under its own key; a stored " true" with a leading space
                // reads false because the text is not trimmed.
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
        
        
        private string MaxRequestsPerMinutePropName = "CarrierOptionsFedExMaxRequestsPerMinute";        
        public int MaxRequestsPerMinute        
        {            
            get            
            {                
                var val = Config.GetKeyValue(MaxRequestsPerMinutePropName, "");                
                int parsedMax = 0;                
                
                // A missing, empty or non-numeric value, or one beyond int range such as
                // "9999999999", makes TryParse fail and the getter return 0; "120" returns 120.
                if (int.TryParse(val, out parsedMax))                
                {                    
                    return parsedMax;                
                }                
                
                else                
                {                    
                    return 0;                
                }            
            }            
            // Writes the number with ToString, so a negative value is stored and read back
            // unchanged.
            set => Config.SetKeyValue(MaxRequestsPerMinutePropName, value.ToString());        
        }   
    }
}
