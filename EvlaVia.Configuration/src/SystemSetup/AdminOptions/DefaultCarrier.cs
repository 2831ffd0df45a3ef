/*
 * Keeps the admin defaults for carrier and service, plus a flag for unrecognized ship-via values,
 * in Config's key-value store under fixed key strings. Reads use Config.GetSharedValue and writes
 * use Config.SetValue.
 */
namespace EvlaVia.Configuration.SystemSetup.AdminOptions
{
    public class DefaultCarrier
    {
        private string UnrecognizedShipViaDefaultsToGenericPropName = "SystemSetupAdminOptionsDefaultCarrierUnrecognizedShipViaDefaultsToGeneric";
        private string CarrierPropName = "SystemSetupAdminOptionsDefaultCarrier";
        private string ServicePropName = "SystemSetupAdminOptionsDefaultCarrierService";

        /// <summary>
        /// Reads true only when the stored text is "true" in any letter case; an unset value or any
        /// other text is false.
        /// </summary>
        public bool IsUnrecognizedShipViaDefaultsToGeneric
        {
            get
            {
                string clr = Config.GetSharedValue(UnrecognizedShipViaDefaultsToGenericPropName, "");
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
                Config.SetValue(UnrecognizedShipViaDefaultsToGenericPropName, value.ToString());
            }
        }

        /// <summary>
        /// Returns an empty string when unset; the value is stored without checking that it names a
        /// known carrier.
        /// </summary>
        public string Carrier
        {
            get
            {
                return Config.GetSharedValue(CarrierPropName, "");
            }
            set
            {
                Config.SetValue(CarrierPropName, value);
            }
        }

        public string Service
        {
            get
            {
                return Config.GetSharedValue(ServicePropName, "");
            }
            set
            {
                Config.SetValue(ServicePropName, value);
            }
        }
    }
}
