using System.Collections.Generic;
using System.Linq;
using System.Net;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.CarrierApi.USPS.Models;
using EvlaVia.CarrierApi.USPS.V1;
using EvlaVia.Configuration;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Carriers.USPS;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Carriers
{
    // The USPS host comes from the USPS base URL setting of the configuration (EvlaViaDB on SQLite here).
    [Collection("Config")]
    public class UspsV1Tests
    {
        private static string Token(StubServer stub) => new UspsOauth("id", "secret", Mode.Demo, stub.BaseUrl).Authenticate().access_token;

        private static StubServer Stub()
        {
            EvlaViaDbFixture.NewDatabase();
            var stub = new UspsStub("id", "secret").Start();
            Config.SystemSetup.CarrierOptions.USPS.BaseUrl = stub.BaseUrl;
            return stub;
        }

        [Fact]
        public void Token_RefusedForAWrongSecret()
        {
            using (var stub = Stub())
            {
                Assert.False(string.IsNullOrEmpty(Token(stub)));
                Assert.Null(new UspsOauth("id", "wrong", Mode.Demo, stub.BaseUrl).Authenticate());
            }
        }

        [Fact]
        public void GetRates_ContractRatesSummedOverBoxes_RetailAsNegotiated_DaysFromServiceStandards()
        {
            using (var stub = Stub())
            {
                var api = new UspsApiManager(Token(stub), Mode.Demo);
                var one = api.GetRates(From(), To(), new List<ParcelModel> { Box(2) }).Rates.Single();
                var two = api.GetRates(From(), To(), new List<ParcelModel> { Box(2), Box(2) });

                Assert.True(two.IsSuccess, two.Message);
                var rate = two.Rates.Single();
                Assert.Equal("USPS_GROUND_ADVANTAGE", rate.ServiceCode);
                Assert.Equal((2 * decimal.Parse(one.Rate)).ToString("0.00"), rate.Rate);
                Assert.True(decimal.Parse(rate.NegotiatedRate) > decimal.Parse(rate.Rate));
                Assert.False(string.IsNullOrEmpty(one.NumberOfDays));
            }
        }

        private class NoRetailUspsStub : UspsStub
        {
            public NoRetailUspsStub() : base("id", "secret") { }
            protected override void Handle(HttpListenerContext ctx, string body)
            {
                if (body.Contains("\"RETAIL\"")) ReplyJson(ctx, 400, new { error = new { code = "400", message = "No retail prices." } });
                else base.Handle(ctx, body);
            }
        }

        [Fact]
        public void GetRates_ContractRateWithoutRetail_SummedOverBoxes_NoNegotiatedRate()
        {
            EvlaViaDbFixture.NewDatabase();
            using (var stub = new NoRetailUspsStub().Start())
            {
                Config.SystemSetup.CarrierOptions.USPS.BaseUrl = stub.BaseUrl;
                var two = new UspsApiManager(Token(stub), Mode.Demo).GetRates(From(), To(), new List<ParcelModel> { Box(2), Box(2) });

                Assert.True(two.IsSuccess, two.Message);
                Assert.Null(two.Rates.Single().NegotiatedRate);
            }
        }

        [Fact]
        public void GetRates_AbroadTakesTheInternationalPrices()
        {
            using (var stub = Stub())
            {
                var to = To(postalCode: "K1A 0B1");
                to.CountryCodeIso = "CA";
                var rates = new UspsApiManager(Token(stub), Mode.Demo).GetRates(From(), to, new List<ParcelModel> { Box(2) });

                Assert.True(rates.IsSuccess, rates.Message);
                Assert.Contains(rates.Rates, r => r.Service.Contains("International"));
                Assert.All(rates.Rates, r => Assert.True(decimal.Parse(r.Rate) > 0));
            }
        }

        [Fact]
        public void GetRates_EmptyDestinationZip_FailsWithTheCarriersError()
        {
            using (var stub = Stub())
            {
                var rates = new UspsApiManager(Token(stub), Mode.Demo).GetRates(From(), To(postalCode: ""), new List<ParcelModel> { Box(2) });

                Assert.False(rates.IsSuccess);
                Assert.Contains("INVALID_ZIP", rates.Message);
            }
        }

        [Fact]
        public void VerifyAddress_AndPaymentAuthorization()
        {
            using (var stub = Stub())
            {
                var token = Token(stub);
                var verified = new UspsAddress(token, Mode.Demo).VerifyAddress(To());
                Assert.Equal("9 MAIN ST", verified.address.streetAddress);
                Assert.Equal("63101", verified.address.ZIPCode);
                var unknown = To(postalCode: "");
                unknown.City = "";
                Assert.Null(new UspsAddress(token, Mode.Demo).VerifyAddress(unknown));

                var roles = new List<UspsRoleModel> { new UspsRoleModel { RoleName = "PAYER", CRID = "123", MID = "456", AccountType = "EPS", AccountNumber = "1000" } };
                Assert.False(string.IsNullOrEmpty(new UspsPaymentAuth(token, Mode.Demo).GetPaymentAuthToken(roles)));
            }
        }
    }
}
