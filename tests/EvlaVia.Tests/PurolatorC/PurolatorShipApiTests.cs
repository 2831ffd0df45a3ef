using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.PurolatorC.ShipWebReference;
using EvlaVia.CarrierApi.PurolatorC.V1;
using EvlaVia.Stubs.PurolatorC;
using Xunit;

namespace EvlaVia.Tests.PurolatorC
{
    // The PurolatorC client against its stand-in, called the way the setup screen and the shippers call it.
    public class PurolatorShipApiTests : IDisposable
    {
        private readonly PurolatorCStub stub = new PurolatorCStub("key", "secret", "1234567");
        private readonly string url;

        public PurolatorShipApiTests()
        {
            url = stub.Start().BaseUrl + "api/v1";
        }

        public void Dispose()
        {
            stub.Dispose();
        }

        private static CreateShipmentRequestContainer Request(PurolatorShipApi api, string service, params double[] weights)
        {
            var parcels = new List<ParcelModel>();
            foreach (var weight in weights)
            {
                parcels.Add(new ParcelModel { ParActualWeight = weight, Length = 10, Width = 8, Height = 6, Reference1 = "SO-1001" });
            }
            return api.CreateShipmentRequest(
                new ShipFromModel { Company = "EvlaVia Demo", Address1 = "1 Front St", City = "Toronto", StateProvinceCounty = "ON", PostalCode = "M5J2N1", CountryCodeIso = "CA" },
                new ShipToModel { Company = "Customer", Address1 = "5 Rue Main", City = "Montreal", StateProvinceCounty = "QC", PostalCode = "H3B1A1", CountryCodeIso = "CA" },
                parcels,
                new PurolatorShipmentInformationModel { ShipDateTime = DateTime.Today, ServiceType = service, FreightPaymentType = FreightPaymentType.ClickAndShip, LabelOutputType = "PDF" });
        }

        [Fact]
        public void ValidateCredentials_AcceptsTheAccountsKeyAndRefusesAnother()
        {
            string message;
            Assert.True(new PurolatorShipApi("key", "secret", Mode.Demo, "token", "", url).ValidateCredentials(out message));
            Assert.Contains("1234567", message);

            Assert.False(new PurolatorShipApi("key", "wrong", Mode.Demo, "token", "", url).ValidateCredentials(out message));
            Assert.Contains("rejected", message);
        }

        [Fact]
        public void Ship_ReturnsThePinsAndOneLabelAPieceAtTheRatedPrice()
        {
            var api = new PurolatorShipApi(shippingKey: "key", password: "secret", mode: Mode.Demo, accountNumber: "1234567", testBaseUrl: url);
            var request = Request(api, "PurolatorGround", 4.5, 12);

            var rate = api.GetRates(request);
            var response = api.Ship(request);

            Assert.True(response.IsSuccess, response.Message);
            Assert.Equal(2, response.ShipPackageResponse.Count);
            Assert.Equal(new[] { "1", "2" }, response.ShipPackageResponse.ConvertAll(p => p.SequenceNumber));
            Assert.Equal(response.ShipPackageResponse[0].TrackingNumber, response.MasterTrackingNumber);
            Assert.NotEqual(response.ShipPackageResponse[0].TrackingNumber, response.ShipPackageResponse[1].TrackingNumber);
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(response.ShipPackageResponse[1].ShippingLabel));
            Assert.Contains(response.ShipPackageResponse[1].TrackingNumber, Encoding.ASCII.GetString(response.ShipPackageResponse[1].ShippingLabel));

            Assert.True(rate.IsSuccess);
            Assert.Equal(rate.TotalPrice.ToString("0.00", CultureInfo.InvariantCulture), response.ShipmentChargesWithTaxes);
            Assert.Equal(rate.TotalTaxes.ToString("0.00", CultureInfo.InvariantCulture), response.TotalTaxes);
            Assert.Equal((double)rate.TotalPrice, response.GrossShipmentCharges);
        }

        [Fact]
        public void Ship_ARefusedRequestCarriesTheCarriersErrors()
        {
            var api = new PurolatorShipApi("key", "secret", Mode.Demo, accountNumber: "1234567", testBaseUrl: url);
            var request = Request(api, "PurolatorTeleport", 2);
            request.Shipment.ReceiverInformation.PostalCode = "";

            var response = api.Ship(request);

            Assert.False(response.IsSuccess);
            Assert.Equal(new[] { "1100211", "1100690" }, response.Errors.ConvertAll(e => e.Code));
            Assert.Contains("PurolatorTeleport", response.Message);
            Assert.Contains("\"PostalCode\":\"\"", response.JsonRequest);
            Assert.Empty(response.ShipPackageResponse);
        }

        [Fact]
        public void CreateShipmentRequest_BillsTheNamedAccountUnlessTheSenderPays()
        {
            var api = new PurolatorShipApi("key", "secret", Mode.Demo, accountNumber: "1234567", testBaseUrl: url);
            var parcels = new List<ParcelModel> { new ParcelModel { ParActualWeight = 1, WeightUnit = "KG" } };
            var info = new PurolatorShipmentInformationModel { ServiceType = "PurolatorExpress", FreightPaymentAccount = "7654321", FreightPaymentType = "Recipient" };

            var request = api.CreateShipmentRequest(new ShipFromModel(), new ShipToModel(), parcels, info);
            Assert.Equal(FreightPaymentType.Recipient, request.Shipment.PaymentInformation.PaymentType);
            Assert.Equal("7654321", request.Shipment.PaymentInformation.BillingAccountNumber);
            Assert.Equal("KG", request.Shipment.PackageInformation.WeightUnit);

            info.FreightPaymentType = FreightPaymentType.ClickAndShip;
            request = api.CreateShipmentRequest(new ShipFromModel(), new ShipToModel(), parcels, info);
            Assert.Equal("1234567", request.Shipment.PaymentInformation.BillingAccountNumber);
        }
    }
}
