using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvlaVia.CarrierApi;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.DhlEcommerce;
using EvlaVia.CarrierApi.UPS.V1;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.CarrierApi.USPS.V1;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Stubs.Carriers.DhlEcommerce;
using EvlaVia.Stubs.Carriers.UPS;
using EvlaVia.Stubs.Carriers.USPS;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Carriers
{
    [Collection("Carrier hosts")]
    public class DhlEcommerceAndRateManagerTests
    {
        private static ShipRequest Request(double pounds)
        {
            var request = new ShipRequest();
            request.InitializeObjects();
            request.ShipFrom = new SLShipFrom { Company = "EvlaVia Warehouse", Attention = "Shipping", Address1 = "1 Dock St", City = "Madison", StateProvinceCounty = "WI", PostalCode = "53703", CountryName = "US", CountryCodeIso = "US", Telephone = "6085550100" };
            request.ShipTo = new ShipTo { Company = "Customer Inc", Attention = "Receiving", Address1 = "9 Main St", City = "St. Louis", StateProvinceCounty = "MO", PostalCode = "63101", CountryName = "US", CountryCodeIso = "US", Telephone = "3145550100", IsResidential = true };
            request.ShipmentInformation.MultiOrderId = "DHL" + Guid.NewGuid().ToString("N").Substring(0, 8);
            request.ShipmentInformation.DescOfGoods = "Parts";
            request.ShipmentInformation.ShipActualWeight = pounds;
            request.Parcels.Add(new Parcel { ParActualWeight = pounds, Length = 12, Width = 10, Height = 8 });
            return request;
        }

        [Fact]
        public void DhlEcommerce_TokenAndDomesticLabel_AWeightRoundedToZeroCancelsTheRequest()
        {
            InHostsDomain(() =>
            {
                using (StartAt(new DhlEcommerceStub("dhl-id", "dhl-secret"), "DhlEcommerce_BaseUrlDemo"))
                {
                    var api = new DhlLabelApi(Mode.Demo);
                    Assert.Null(api.GetAccessToken("dhl-id", "wrong").access_token);
                    var token = api.GetAccessToken("dhl-id", "dhl-secret").access_token;

                    var request = Request(3);
                    api.CreateDomesticLabel(token, request);
                    var file = request.ShipmentInformation.MultiOrderId + ".png";
                    Assert.False(request.IsCancelled);
                    Assert.True(new FileInfo(file).Length > 0);
                    File.Delete(file);

                    var light = Request(0.4);
                    api.CreateDomesticLabel(token, light);
                    Assert.True(light.IsCancelled);
                    Assert.Equal("FirstMile_Failed", light.ShipmentInformation.Reference5);
                }
            });
        }

        [Fact]
        public void RateManager_GetRatesNew_GivesOneAnswerPerProvider()
        {
            InHostsDomain(() =>
            {
                EvlaViaDbFixture.NewDatabase();
                using (StartAt(new UpsStub(accessToken: "ups-token"), "UPS_BaseUrlDemo"))
                using (var usps = new UspsStub("id", "secret").Start())
                {
                    Config.SystemSetup.CarrierOptions.USPS.BaseUrl = usps.BaseUrl;
                    var uspsToken = new UspsOauth("id", "secret", Mode.Demo, usps.BaseUrl).Authenticate().access_token;
                    var manager = new RateManager();
                    manager.ApiProviders.Add(new UpsRateManager("ups-token", "A1B2C3", Mode.Demo));
                    manager.ApiProviders.Add(new UspsApiManager(uspsToken, Mode.Demo));
                    var request = Request(3);

                    var answers = manager.GetRatesNew(request.ShipFrom, request.ShipTo, request.Parcels);

                    Assert.Equal(new[] { "UPS", "USPS" }, answers.Select(a => a.Carrier));
                    Assert.All(answers, a => Assert.True(a.IsSuccess, a.Message));
                    Assert.Contains(answers[0].Rates, r => r.ServiceCode == "03" && r.ResidentialDelivery);
                    Assert.Equal("USPS_GROUND_ADVANTAGE", answers[1].Rates.Single().ServiceCode);
                }
            });
        }
    }
}
