/*
 * Exposes four currency settings as string properties. Each one reads and writes the Config
 * key-value store on every access, using a fixed key and "" as the read default. An instance holds
 * nothing but the key names, so separate instances see and change the same stored values.
 */
namespace EvlaVia.Configuration.SystemSetup
{
    public class CurrencyConfiguration
    {
        /// <summary>
        /// These strings are the stored keys. Changing one makes its property read a different key,
        /// so values saved under the old name are no longer returned.
        /// </summary>
        private string BaseCurrencyPropName = "CurrencyConfigurationBaseCurrency";
        private string UPSShipmentCurrencyPropName = "CurrencyConfigurationUPSShipmentCurrency";
        private string FedExShipmentCurrencyPropName = "CurrencyConfigurationFedExShipmentCurrency";
        private string DHLShipmentCurrencyPropName = "CurrencyConfigurationDHLShipmentCurrency";

        public string BaseCurrency
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(BaseCurrencyPropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(BaseCurrencyPropName, value);
        }

        public string UPSShipmentCurrency
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(UPSShipmentCurrencyPropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(UPSShipmentCurrencyPropName, value);
        }

        public string FedExShipmentCurrency
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(FedExShipmentCurrencyPropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(FedExShipmentCurrencyPropName, value);
        }
        public string DHLShipmentCurrency
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(DHLShipmentCurrencyPropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(DHLShipmentCurrencyPropName, value);
        }
    }
}
