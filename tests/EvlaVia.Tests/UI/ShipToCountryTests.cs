using System.Linq;
using EvlaVia.CarrierApi;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.UPS.V1;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.Stubs.Carriers.FedEx;
using EvlaVia.Stubs.Carriers.UPS;
using EvlaVia.Stubs.P21Cloud;
using Newtonsoft.Json.Linq;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.UI
{
    [Collection("Carrier hosts")]
    public class ShipToCountryTests
    {
        // P21Cloud pick tickets shipped by ShippingManager.Ship from the primary ship-from in Austin TX, the ship-to's city, state,
        // ZIP code and country mapped from the order on the ERP page. The ship-to's country is found in the country table: a
        // Denver order's "USA" by the ERP country name mapped on the Table Maintenance page, a Toronto order's "Canada" by its
        // name; only the Toronto order is international, and the UPS stand-in rates the Denver order as the rate-shop window
        // does. A country in neither table leaves the ship-to without an ISO code and the carrier refuses the shipment.
        [Fact]
        public void TheShipTosCountryComesFromTheCountryTableAndMakesTheRequestInternational()
        {
            InHostsDomain(() =>
            {
                using (StartAt(new FedExStub("key", "secret"), "FedEx_BaseUrlDemo"))
                using (StartAt(new UpsStub(accessToken: "ups-token"), "UPS_BaseUrlDemo"))
                using (var p21 = new P21CloudStub("api", "pw"))
                {
                    p21.Start();
                    ShippingManagerTests.SetUpPickTicket(p21, new CarrierService { Carrier = "FedEx", ServiceName = "FedEx Ground", ServiceCode = "92", ApiServiceId = "FEDEX_GROUND" },
                        "shipRequest.Parcels.ForEach(p => p.ParActualWeight = 3); result = \"\";");
                    ShippingManagerCarrierTests.SetUpFedExAccount();
                    var shipTo = Config.ERP.OrderOptions.GeneralSetup.ShipTo;
                    shipTo.City = "EvlaVia.ShipRequest.ParentOrder.SoldCity";
                    shipTo.State = "EvlaVia.ShipRequest.ParentOrder.SoldStateProv";
                    shipTo.PostalCode = "EvlaVia.ShipRequest.ParentOrder.ShipPostalCode";
                    var countries = new CountryCodeRepository();
                    var us = countries.Insert(new CountryCode { CountryName = "United States", CountryCodeISO = "US" });
                    countries.Insert(new CountryCode { CountryName = "Canada", CountryCodeISO = "CA" });
                    using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                    {
                        context.ERPCountryCodes.Add(new ERPCountryCode { CountryCode_Id = (int)us, ERPCountryName = "USA" });
                        context.SaveChanges();
                    }
                    new FromAddressRepository().Insert(new FromAddress { IsPrimary = true, CompanyName = "EvlaVia Warehouse", Address1 = "1 Dock St", City = "Austin", State = "TX", PostalCode = "78701", CountryName = "United States", Phone = "5125550100" });

                    var denver = Ship(p21, "Denver", "CO", "80202", "USA", out bool isShipped);
                    Assert.True(isShipped, denver.ErrorMessage);
                    Assert.Equal(new[] { "US", "United States" }, new[] { denver.ShipTo.CountryCodeIso, denver.ShipTo.CountryName });
                    Assert.False(denver.IsInternational);
                    var rateManager = new RateManager();
                    rateManager.ApiProviders.Add(new UpsRateManager("ups-token", "A1B2C3", Mode.Demo));
                    var ups = rateManager.GetRatesNew(denver.ShipFrom, denver.ShipTo, denver.Parcels).Single();
                    Assert.True(ups.IsSuccess, ups.Message);
                    Assert.Contains(ups.Rates, r => r.ServiceCode == "03");

                    var toronto = Ship(p21, "Toronto", "ON", "M5H 2N2", "Canada", out isShipped);
                    Assert.Equal("CA", toronto.ShipTo.CountryCodeIso);
                    Assert.True(toronto.IsInternational);

                    var unknown = Ship(p21, "Denver", "CO", "80202", "Atlantis", out isShipped);
                    Assert.False(isShipped);
                    Assert.True(string.IsNullOrEmpty(unknown.ShipTo.CountryCodeIso));
                    Assert.False(unknown.IsInternational);
                    Assert.Contains("RECIPIENT.COUNTRYCODE.INVALID", unknown.ErrorMessage);
                }
            });
        }

        // Pick ticket 5001 for an order shipped to the given place, shipped automatically.
        private static ShipRequest Ship(P21CloudStub p21, string city, string state, string postalCode, string country, out bool isShipped)
        {
            p21.Resources["api/sales/orders/1001"] = JObject.FromObject(new OrderHeader { OrderNo = "1001", CompanyId = "ACME", CustomerId = 123, ShipToAddress1 = "1 Main Street", ShipToCity = city, OeHdrShip2State = state, ZipCode = postalCode, ShipToCountry = country });
            return ShippingManagerTests.ShipPickTicket(1, out isShipped);
        }
    }
}
