/*
 * Groups the system setup sections into one object. The constructor creates one instance each of
 * the device, admin, currency, reports and carrier configuration classes and exposes them as
 * settable properties, and IsCrossBorderConsolidation adds one flag of its own. That flag is
 * stored under the key ShipFromAlternativeAddress and follows the same True/False text rule as the
 * other flags.
 */
using EvlaVia.Configuration.SystemSetup.AdminOptions;
using EvlaVia.Configuration.SystemSetup.CarrierOptions;
using EvlaVia.Configuration.SystemSetup.DeviceSetup;
using EvlaVia.Configuration.SystemSetup.Reports;

namespace EvlaVia.Configuration.SystemSetup
{
    public class SystemSetupConfig
    {
        /// <summary>
        /// The key text differs from the property name IsCrossBorderConsolidation. Only this string
        /// matters to the store, so renaming the property keeps existing values, while changing
        /// this string stops them from being read.
        /// </summary>
        private string AlternativeAddressPropName = "ShipFromAlternativeAddress";

        public SystemSetupConfig()
        {
            DeviceSetup = new DeviceSetupConfig();
            AdminOptions = new AdminOptionsConfig();
            CurrencyConfiguration = new CurrencyConfiguration();
            ReportsConfig = new ReportsConfig();
            CarrierOptions = new CarrierOptionConfig();
        }

        public DeviceSetupConfig DeviceSetup { get; set; }
        public AdminOptionsConfig AdminOptions { get; set; }
        public CurrencyConfiguration CurrencyConfiguration { get; set; }
        public ReportsConfig ReportsConfig { get; set; }
        public CarrierOptionConfig CarrierOptions { get; set; }
        public bool IsCrossBorderConsolidation
        {
            get
            {
                var AlternativeAddress = EvlaVia.Configuration.Config.GetKeyValue(AlternativeAddressPropName, "");
                if (string.IsNullOrWhiteSpace(AlternativeAddress))
                {
                    return false;
                }
                else
                {
                    if (AlternativeAddress.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(AlternativeAddressPropName, value.ToString());
        }
    }
}
