using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums.UPS;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.UPS.V1;
using EvlaVia.CarrierApi.UPS.V1.Response.Ship;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Carriers.UPS;
using Newtonsoft.Json;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Carriers
{
    [Collection("Carrier hosts")]
    public class UpsV1Tests
    {
        private static StubServer Stub() => StartAt(new UpsStub(accessToken: "ups-token"), "UPS_BaseUrlDemo");

        [Fact]
        public void GetRates_ShopsAllServicesAndAddsSurePostForOneBox()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    var to = To();
                    to.IsResidential = true;
                    var rates = new UpsRateManager("ups-token", "A1B2C3", Mode.Demo).GetRates(From(), to, new List<ParcelModel> { Box(3.2) });

                    Assert.True(rates.IsSuccess, rates.Message);
                    Assert.Equal(new[] { "01", "02", "03", "12", "13", "14", "59", "93" }, rates.Rates.Select(r => r.ServiceCode));
                    var ground = rates.Rates.Single(r => r.ServiceCode == "03");
                    Assert.Equal("Ground", ground.Service);
                    Assert.True(decimal.Parse(ground.NegotiatedRate) < decimal.Parse(ground.Rate));
                    Assert.True(ground.ResidentialDelivery);
                    Assert.False(string.IsNullOrEmpty(ground.NumberOfDays));
                    Assert.True(decimal.Parse(rates.Rates.Single(r => r.ServiceCode == "01").Rate) > decimal.Parse(ground.Rate));
                }
            });
        }

        [Fact]
        public void GetRates_UnknownToken_FailsWithTheCarriersError()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    var rates = new UpsRates("stale-token", "A1B2C3", Mode.Demo).GetRates(From(), To(), new List<ParcelModel> { Box(2) });

                    Assert.False(rates.IsSuccess);
                    Assert.Contains("250002", rates.Message);
                }
            });
        }

        [Fact]
        public void Ship_GivesTrackingNumbersAndLabels_ThenVoidsOnce()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    var ups = new UpsShipment("ups-token", "A1B2C3", Mode.Demo);
                    var info = new UpsShipmentInformationModel { DescOfGoods = "Parts", LabelOutputType = LabelOutputType.ZPL, FreightPaymentType = FreightPaymentType.Sender };
                    var root = ups.CreateShipmentRequestRoot(From(), To(), new List<ParcelModel> { Box(3), Box(7) }, info, null, null, "03");

                    var shipped = ups.Ship(root);
                    Assert.True(shipped.IsSucceeded, shipped.Message.ToString());
                    var results = JsonConvert.DeserializeObject<ShipmentResponseRoot>(shipped.Message.ToString()).ShipmentResponse.ShipmentResults;
                    Assert.Equal(2, results.PackageResults.Count);
                    Assert.All(results.PackageResults, p => Assert.StartsWith("1ZA1B2C303", p.TrackingNumber));
                    Assert.StartsWith("^XA", System.Text.Encoding.ASCII.GetString(Convert.FromBase64String(results.PackageResults[0].ShippingLabel.GraphicImage)));

                    var track = new UpsTrack("ups-token", Mode.Demo).GetTrackStatus(results.PackageResults[0].TrackingNumber);
                    Assert.True(track.IsSuccess, track.Message);
                    Assert.Equal("Manifest Pickup", track.StatusCode);
                    Assert.NotNull(track.ExpectedDeliveryDate);

                    var master = results.ShipmentIdentificationNumber;
                    Assert.True(new UpsShipment("ups-token", "A1B2C3", Mode.Demo).Void(master, new List<string> { master }).IsSucceeded);
                    var again = new UpsShipment("ups-token", "A1B2C3", Mode.Demo).Void(master, new List<string> { master });
                    Assert.False(again.IsSucceeded);
                    Assert.Contains("190117", again.Message.ToString());
                }
            });
        }

        [Fact]
        public void AddressCheck_ValidResidentialAndInvalid()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    var address = new UpsAddress("ups-token", Mode.Demo);

                    Assert.True(address.IsValidAddress(To()));
                    Assert.False(address.IsResidential(To()));
                    Assert.True(address.IsResidential(To(company: "")));
                    Assert.False(address.IsValidAddress(To(postalCode: "631")));
                }
            });
        }
    }
}
