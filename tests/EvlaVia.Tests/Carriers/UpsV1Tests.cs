using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums.UPS;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.UPS.V1;
using EvlaVia.CarrierApi.UPS.V1.Response.Ship;
using EvlaVia.Common.Helpers.Http;
using OAuthResponse = EvlaVia.Common.Models.UPS.API.OAuthResponse;
using EvlaVia.SLC.Library.Helpers;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Carriers.UPS;
using EvlaVia.Stubs.Central;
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
        public void GetRates_AfterASurePostOunceQuote_TheSameClientQuotesInPounds()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    var ups = new UpsRates("ups-token", "A1B2C3", Mode.Demo);
                    var ground = ups.GetRates(From(), To(), new List<ParcelModel> { Box(5) }, "03");
                    Assert.True(ups.GetRates(From(), To(), new List<ParcelModel> { Box(0.5) }, "92").IsSuccess);
                    var again = ups.GetRates(From(), To(), new List<ParcelModel> { Box(5) }, "03");

                    Assert.True(again.IsSuccess, again.Message);
                    Assert.Equal(ground.Rates.Single().Rate, again.Rates.Single().Rate);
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
        public void SignIn_ValidatesTheClient_TheCentralPageGivesTheTokenJson_ItRefreshes_TheRefreshedTokenShips()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                using (StartAt(new EvlaViaCentralStub(ConfigurationManager.AppSettings["UPS_BaseUrlDemo"], ConfigurationManager.AppSettings["UPS_ClientId"],
                    ConfigurationManager.AppSettings["UPS_Secret"]), "Redirect_URL"))
                using (var browser = new WebClient())
                {
                    string clientId = ConfigurationManager.AppSettings["UPS_ClientId"], redirect = ConfigurationManager.AppSettings["Redirect_URL"];

                    // The setup page's "get access token": the program validates its client, then opens the sign-in page named in the
                    // answer; the browser follows its redirect to EvlaViaCentral's OAuth/UPS page, whose hfJson field the setup page stores
                    // under UPSOAuthToken. That store is EvlaViaCentral (SQL Server), so the test keeps the JSON and refreshes it as
                    // OAuthCarrierHelper.GetAccessToken does.
                    var client = OAuthCarrierHelper.ValidateClient(EvlaVia.Common.Enums.ApiMode.Demo);
                    Assert.Equal("success", client.result);
                    var stored = HiddenField(browser.DownloadString(client.LassoRedirectURL + "?client_id=" + clientId + "&redirect_uri=" + redirect + "&response_type=code&scope=read&type=" + client.type), "hfJson");
                    var oauth = JsonConvert.DeserializeObject<OAuthResponse>(stored);
                    Assert.Null(HiddenField(browser.DownloadString(redirect + "?code=not-a-code"), "hfJson"));
                    var refreshed = Refresh(oauth.refresh_token);
                    Assert.NotEqual(oauth.access_token, refreshed.access_token);
                    Assert.True(EvlaVia.Helpers.Utils.ConvertUnixTimeStampToDateTime(refreshed.issued_at).AddSeconds(double.Parse(refreshed.expires_in)) > DateTime.Now.AddMinutes(10));

                    var ups = new UpsShipment(refreshed.access_token, "A1B2C3", Mode.Demo);
                    var info = new UpsShipmentInformationModel { DescOfGoods = "Parts", LabelOutputType = LabelOutputType.ZPL, FreightPaymentType = FreightPaymentType.Sender };
                    var shipped = ups.Ship(ups.CreateShipmentRequestRoot(From(), To(), new List<ParcelModel> { Box(4) }, info, null, null, "03"));
                    Assert.True(shipped.IsSucceeded, shipped.Message.ToString());
                }
            });
        }

        [Fact]
        public void SignIn_WrongClientIdOrSecret_GivesUpsErrorText()
        {
            InHostsDomain(() =>
            {
                // The program's client (App.config) at a UPS that knows another client id, then another secret.
                using (StartAt(new UpsStub(clientId: "other-client"), "UPS_BaseUrlDemo"))
                {
                    Assert.Equal("Invalid/Missing ClientId or redirect_uri.", OAuthCarrierHelper.ValidateClient(EvlaVia.Common.Enums.ApiMode.Demo).response.errors.Single().message);
                    Assert.Equal("ClientId is Invalid", Refresh("a-refresh-token").response.errors.Single().message);
                }
                using (StartAt(new UpsStub(clientSecret: "other-secret"), "UPS_BaseUrlDemo"))
                    Assert.Equal("ClientId is Invalid", Refresh("a-refresh-token").response.errors.Single().message);
            });
        }

        // The token refresh as OAuthCarrierHelper.GetAccessToken sends it, with the program's UPS client.
        private static OAuthResponse Refresh(string refreshToken)
        {
            var http = new HttpClient();
            http.Options.MediaType = "application/x-www-form-urlencoded";
            http.Options.Authorization = HttpClientAuthorization.Basic;
            http.Options.UserName = ConfigurationManager.AppSettings["UPS_ClientId"];
            http.Options.Password = ConfigurationManager.AppSettings["UPS_Secret"];
            return http.PostUrlEncodedParms<OAuthResponse>(ConfigurationManager.AppSettings["UPS_BaseUrlDemo"], "/security/v1/oauth/refresh",
                new Dictionary<string, string> { { "grant_type", "refresh_token" }, { "refresh_token", refreshToken } });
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
