/*
 * Fills empty currency settings from the country of the primary from-address. It looks up that
 * address's CountryName with GetByERPCountry, takes the region's currency, and writes it into
 * BaseCurrency and into each licensed carrier's shipment currency. A missing address, region or
 * currency leaves every setting as it was. Settings that already hold a value are never
 * overwritten.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.UI.AppCode.Managers
{
    #region CurrencyManager
    public class CurrencyManager
    {
        public void InitializeConfiguration()
        {
            CountryCodeRepository repo = new CountryCodeRepository();
            FromAddressRepository fromRepository = new FromAddressRepository();
            var addr = fromRepository.GetPrimaryAddress();
            if (addr == null)
                return;

            var region = repo.GetByERPCountry(addr.CountryName);
            if (region == null)
                return;

            var currency = region.Currency;
            // A blank or whitespace-only currency stops the whole method, so no setting is filled.
            if (string.IsNullOrWhiteSpace(currency))
                return;

            // IsNullOrEmpty is used here, so a setting that holds only whitespace counts as set
            // and is kept.
            if (string.IsNullOrEmpty(Config.SystemSetup.CurrencyConfiguration.BaseCurrency))
            {
                Config.SystemSetup.CurrencyConfiguration.BaseCurrency = currency;
            }

            // A null license flag counts as unlicensed, so that carrier's currency is left alone;
            // the FedEx and DHL blocks follow the same rule.
            if (Config.License.HasUPS != null)
            {
                if (Config.License.HasUPS.Value)
                {
                    if (string.IsNullOrEmpty(Config.SystemSetup.CurrencyConfiguration.UPSShipmentCurrency))
                    {
                        Config.SystemSetup.CurrencyConfiguration.UPSShipmentCurrency = currency;
                    }
                }
            }

            if (Config.License.HasFedEx != null)
            {
                if (Config.License.HasFedEx.Value)
                {
                    if (string.IsNullOrEmpty(Config.SystemSetup.CurrencyConfiguration.FedExShipmentCurrency))
                    {
                        Config.SystemSetup.CurrencyConfiguration.FedExShipmentCurrency = currency;
                    }
                }
            }
            if (Config.License.HasDHL != null)
            {
                if (Config.License.HasDHL.Value)
                {
                    if (string.IsNullOrEmpty(Config.SystemSetup.CurrencyConfiguration.DHLShipmentCurrency))
                    {
                        Config.SystemSetup.CurrencyConfiguration.DHLShipmentCurrency = currency;
                    }
                }
            }

        }
    }
    #endregion
}
