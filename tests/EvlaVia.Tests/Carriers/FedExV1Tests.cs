using System.Collections.Generic;
using System.Linq;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.FedEx;
using EvlaVia.CarrierApi.FedEx.V1;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Carriers.FedEx;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Carriers
{
    [Collection("Carrier hosts")]
    public class FedExV1Tests
    {
        private static StubServer Stub() => StartAt(new FedExStub("key", "secret"), "FedEx_BaseUrlDemo");

        [Fact]
        public void Token_ThenRatesOfEveryService()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    Assert.Null(new FedexOauthApi("key", "wrong", Mode.Demo).Authenticate());
                    var token = new FedexOauthApi("key", "secret", Mode.Demo).Authenticate();
                    Assert.False(string.IsNullOrEmpty(token.access_token));

                    var rates = new FedexApiManager("510087000", token.access_token, Mode.Demo).GetRates(From(), To(), new List<ParcelModel> { Box(5), Box(11.5) });

                    Assert.True(rates.IsSuccess, rates.Message);
                    Assert.Equal(8, rates.Rates.Count);
                    var ground = rates.Rates.Single(r => r.ServiceCode == "92");
                    Assert.Equal("FedEx Ground", ground.Service);
                    Assert.True(decimal.Parse(ground.NegotiatedRate) < decimal.Parse(ground.Rate));
                    Assert.Equal("1", rates.Rates.Single(r => r.ServiceCode == "01").NumberOfDays);
                    Assert.Equal("2", rates.Rates.Single(r => r.ServiceCode == "03").NumberOfDays);
                }
            });
        }

        [Fact]
        public void Rates_EmptyRecipientPostalCode_FailWithTheCarriersError()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    var token = new FedexOauthApi("key", "secret", Mode.Demo).Authenticate().access_token;
                    var rates = new FedexApiManager("510087000", token, Mode.Demo).GetRates(From(), To(postalCode: ""), new List<ParcelModel> { Box(5) });

                    Assert.False(rates.IsSuccess);
                    Assert.Contains("RECIPIENT.POSTALCODE.INVALID", rates.Message);
                }
            });
        }

        [Fact]
        public void Ship_ThenCancel_ThenCancelAgainFails()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    var token = new FedexOauthApi("key", "secret", Mode.Demo).Authenticate().access_token;
                    var api = new FedexShipApi("510087000", token, Mode.Demo);
                    var info = new FedexShipmentInformationModel { ServiceType = "FEDEX_GROUND", ShipDateTime = System.DateTime.Today };
                    var shipment = api.Ship(api.CreateShipmentRequest(From(), To(), new List<ParcelModel> { Box(5), Box(7) }, info));

                    Assert.True(shipment.IsSuccess, shipment.Message);
                    Assert.Equal(2, shipment.ShipPackageResponse.Count);
                    Assert.All(shipment.ShipPackageResponse, p => Assert.NotEmpty(p.ShippingLabel));

                    var cancel = new FedexTrackingCancelModel { TrackingNumber = shipment.MasterTrackingNumber, SenderCountryCode = "US", DeletionControl = "DELETE_ALL_PACKAGES" };
                    Assert.True(api.CancelShipment(cancel).IsSuccess);
                    Assert.False(api.CancelShipment(cancel).IsSuccess);
                }
            });
        }

        [Fact]
        public void Ship_ABoxWithoutAWeight_StillShipsEveryBox()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    var token = new FedexOauthApi("key", "secret", Mode.Demo).Authenticate().access_token;
                    var api = new FedexShipApi("510087000", token, Mode.Demo);
                    var info = new FedexShipmentInformationModel { ServiceType = "FEDEX_GROUND", ShipDateTime = System.DateTime.Today };
                    var unweighed = Box(1);
                    unweighed.ParActualWeight = null;
                    var shipment = api.Ship(api.CreateShipmentRequest(From(), To(), new List<ParcelModel> { Box(5), unweighed }, info));

                    Assert.True(shipment.IsSuccess, shipment.Message);
                    Assert.Equal(2, shipment.ShipPackageResponse.Count);
                }
            });
        }
    }
}
