using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Sets the currencies of a ship request: the base currency of the setup, the order's currency
    /// and the currency the carrier ships in (UPS, FedEx and DHL have their own setting).
    /// </summary>
    public class CurrencyTransformer
    {
        public void Transform(ShipRequest shipRequest)
        {
            var currencies = Config.SystemSetup.CurrencyConfiguration;
            var shipmentInformation = shipRequest.ShipmentInformation;
            shipmentInformation.BaseCurrency = currencies.BaseCurrency;
            shipmentInformation.OrdCurrency = shipRequest.ParentOrder?.ShipmentCurrency ?? shipmentInformation.ShipmentCurrency;

            string carrierCurrency = null;
            if (shipRequest.Carrier == Carriers.UPS.ToString())
                carrierCurrency = currencies.UPSShipmentCurrency;
            else if (shipRequest.Carrier == Carriers.FedEx.ToString())
                carrierCurrency = currencies.FedExShipmentCurrency;
            else if (shipRequest.Carrier == Carriers.DHLeCommerce.ToString())
                carrierCurrency = currencies.DHLShipmentCurrency;
            shipmentInformation.CarrCurrency = string.IsNullOrWhiteSpace(carrierCurrency) ? currencies.BaseCurrency : carrierCurrency;
        }
    }
}
