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
        [Fact]
        public void DhlEcommerce_TokenAndDomesticLabel_AFractionalWeightGetsALabel_NoWeightCancels()
        {
            InHostsDomain(() =>
            {
                using (StartAt(new DhlEcommerceStub("dhl-id", "dhl-secret"), "DhlEcommerce_BaseUrlDemo"))
                {
                    var api = new DhlLabelApi(Mode.Demo);
                    Assert.Null(api.GetAccessToken("dhl-id", "wrong").access_token);
                    var token = api.GetAccessToken("dhl-id", "dhl-secret").access_token;

                    var request = ShipRequestOf(0.4);
                    api.CreateDomesticLabel(token, request);
                    var file = request.ShipmentInformation.MultiOrderId + ".png";
                    Assert.False(request.IsCancelled);
                    Assert.True(new FileInfo(file).Length > 0);
                    File.Delete(file);

                    var light = ShipRequestOf(0);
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
                    var request = ShipRequestOf(3);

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
