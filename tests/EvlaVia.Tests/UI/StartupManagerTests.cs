using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Tests.Configuration;
using EvlaVia.UI.AppCode.Managers;
using Xunit;

namespace EvlaVia.Tests.UI
{
    [Collection("Config")]
    public class StartupManagerTests
    {
        private static void AddPrimaryAddressIn(string erpCountryName)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.CountryCodes.Add(new CountryCode { CountryCodeISO = "CA", CountryName = "Canada", Currency = "CAD" });
                context.FromAddresses.Add(new FromAddress { Name = "Main", CountryName = erpCountryName, IsPrimary = true, SiteId = Config.License.CustomerPC.CustomerSiteId });
                context.SaveChanges();
            }
        }

        // The start takes the currency of the primary ship-from country as the base currency and as the shipment
        // currency of the licensed carriers.
        [Fact]
        public void StartSetsTheCurrenciesOfThePrimaryShipFromCountry()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.License.HasUPS = true;
            Config.License.HasFedEx = false;
            AddPrimaryAddressIn("ca");

            new CurrencyManager().InitializeConfiguration();

            Assert.Equal("CAD", Config.SystemSetup.CurrencyConfiguration.BaseCurrency);
            Assert.Equal("CAD", Config.SystemSetup.CurrencyConfiguration.UPSShipmentCurrency);
            Assert.Equal("", Config.SystemSetup.CurrencyConfiguration.FedExShipmentCurrency);
        }

        // A currency the operator has set stays; an unknown country sets nothing.
        [Fact]
        public void StartKeepsASetCurrencyAndSkipsAnUnknownCountry()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.License.HasUPS = true;
            Config.SystemSetup.CurrencyConfiguration.BaseCurrency = "USD";
            AddPrimaryAddressIn("Canada");

            new CurrencyManager().InitializeConfiguration();

            Assert.Equal("USD", Config.SystemSetup.CurrencyConfiguration.BaseCurrency);
            Assert.Equal("CAD", Config.SystemSetup.CurrencyConfiguration.UPSShipmentCurrency);

            EvlaViaDbFixture.NewDatabase();
            Config.License.HasUPS = true;
            AddPrimaryAddressIn("Atlantis");

            new CurrencyManager().InitializeConfiguration();

            Assert.Equal("", Config.SystemSetup.CurrencyConfiguration.BaseCurrency);
            Assert.Equal("", Config.SystemSetup.CurrencyConfiguration.UPSShipmentCurrency);
        }
        // The start drops the carrier matches of carriers the licence does not hold; Generic always stays.
        [Fact]
        public void StartDropsTheCarrierMatchesOfUnlicensedCarriers()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.License.HasUPS = true;
            Config.License.HasFedEx = false;
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var package = context.Packages.Add(new Package { PackageName = "Box" });
                context.SaveChanges();
                foreach (string carrier in new[] { "UPS", "FedEx", "Generic" })
                {
                    var service = context.CarrierServices.Add(new CarrierService { Carrier = carrier, ServiceName = carrier + " Ground", ServiceCode = "G" });
                    context.CarrierMatches.Add(new CarrierMatch { CarrierService = service, Package_Id = package.Id, Match = carrier + "-GND", PCId = Config.License.CustomerPC.Id });
                }
                context.SaveChanges();
            }

            new CarrierManager().Start();

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                Assert.Equal(new[] { "Generic-GND", "UPS-GND" }, context.CarrierMatches.Select(p => p.Match).OrderBy(p => p).ToArray());
            }
        }
    }
}
