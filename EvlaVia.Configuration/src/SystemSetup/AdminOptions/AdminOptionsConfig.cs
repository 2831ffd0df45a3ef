/*
 * Groups the administrator options: the constructor creates five sub-sections, and two settings
 * live directly on this class. Those two go through the store on every access, as the sub-sections
 * do.
 */
namespace EvlaVia.Configuration.SystemSetup.AdminOptions
{
    public class AdminOptionsConfig
    {
        public AdminOptionsConfig()
        {
            this.OperatorOptions = new OperatorOptions();
            this.PasswordControl = new PasswordControl();
            this.DefaultCarrier = new DefaultCarrier();
            this.AutoStartup = new AutoStartup();
            this.CarrierOptions = new CarrierOptions();
        }
        public OperatorOptions OperatorOptions { get; set; }
        public PasswordControl PasswordControl { get; set; }
        public DefaultCarrier DefaultCarrier { get; set; }
        public AutoStartup AutoStartup { get; set; }
        public CarrierOptions CarrierOptions { get; set; }
        /// <summary>
        /// The fallback is a fixed name string, used whenever the store has no value under this
        /// key.
        /// </summary>
        private string ScreenAutomationAPIPropName = "AdminOptionsScreenAutomationAPI";
        public string ScreenAutomationAPI
        {
            get => Config.GetKeyValue(ScreenAutomationAPIPropName, "TestStack.White");
            set => Config.SetKeyValue(ScreenAutomationAPIPropName, value);
        }

        private string IsIndependentThreadEnablePropName = "AdminOptionsIsIndependentThreadEnable";
        public bool IsIndependentThreadEnable
        {
            get
            {
                var val = Config.GetKeyValue(IsIndependentThreadEnablePropName, "");
                // Empty or whitespace text reads as false; otherwise only text equal to "true",
                // ignoring case, reads as true, which matches the "True" and "False" the setter
                // writes.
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
            set => Config.SetKeyValue(IsIndependentThreadEnablePropName, value.ToString());
        }
    }
}
