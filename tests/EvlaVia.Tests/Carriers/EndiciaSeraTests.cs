using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.Endicia;
using EvlaVia.CarrierApi.Endicia.Models;
using EvlaVia.CarrierApi.Endicia.V1;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Carriers.Endicia;
using EvlaVia.Stubs.Central;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Carriers
{
    // SERA accounts live in EvlaViaDB (SQLite here); the sign-in and API hosts come from the test App.config.
    [Collection("Carrier hosts")]
    public class EndiciaSeraTests
    {
        private static readonly string Callback = System.Configuration.ConfigurationManager.AppSettings["Endicia_Redirect_URL"];

        private static StubServer Stub()
        {
            EvlaViaDbFixture.NewDatabase();
            return StartAt(new EndiciaStub("sera-id", "sera-secret"), "Endicia_BaseUrlDemo");
        }

        // The browser part of the sign-in: the stand-in signs in at once and redirects to EvlaViaCentral's OAuth/Endicia page,
        // whose hfCode field the SERA account window reads.
        private static string SignIn(SERAAccount account)
        {
            using (StartAt(new EvlaViaCentralStub(), "Endicia_Redirect_URL"))
            using (var browser = new WebClient())
                return HiddenField(browser.DownloadString(EndiciaTokenManager.GetAuthorizeUrl(account, Callback)), "hfCode");
        }

        private static SERAAccount AuthorizedAccount()
        {
            var repository = new SERAAccountRepository();
            var account = new SERAAccount { Title = "Main", Code = "MAIN", Mode = "Demo", ClientId = "sera-id", ClientSecret = "sera-secret", Status = SERAAccountStatus.Pending.ToString() };
            repository.Save(account);
            Assert.True(EndiciaTokenManager.Authorize(account, SignIn(account), Callback, repository, out var error), error);
            return account;
        }

        [Fact]
        public void SignIn_Authorize_GetAccessToken_Renew_AndABadCodeRefused()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    var account = AuthorizedAccount();

                    var got = EndiciaTokenManager.GetAccessToken("MAIN");
                    Assert.True(got.IsSucceeded, got.Message?.ToString());
                    var token = (EndiciaAccessToken)got.Message;
                    Assert.Equal(Mode.Demo, token.Mode);
                    Assert.False(string.IsNullOrEmpty(token.AccessToken));

                    Assert.True(EndiciaTokenManager.Renew(account, out var renewError, force: true), renewError);
                    Assert.NotEqual(token.AccessToken, ((EndiciaAccessToken)EndiciaTokenManager.GetAccessToken("MAIN").Message).AccessToken);

                    Assert.False(EndiciaTokenManager.Authorize(account, "not-a-code", Callback, new SERAAccountRepository(), out var error));
                    Assert.Contains("invalid_grant", error);
                }
            });
        }

        [Fact]
        public void Rates_Label_IdempotentRetry_Void()
        {
            InHostsDomain(() =>
            {
                using (Stub())
                {
                    AuthorizedAccount();
                    var token = (EndiciaAccessToken)EndiciaTokenManager.GetAccessToken("MAIN").Message;

                    var rates = new EndiciaApiManager(token.AccessToken, token.Mode).GetRates(From(), To(), new List<ParcelModel> { Box(2), Box(3) });
                    Assert.True(rates.IsSuccess, rates.Message);
                    Assert.Equal(new[] { "usps_ground_advantage", "usps_priority_mail", "usps_priority_mail_express" }, rates.Rates.Select(r => r.ServiceCode));
                    Assert.Equal("Priority Mail Package", rates.Rates[1].Service);

                    var api = new EndiciaShip(token.AccessToken, token.Mode);
                    var request = api.CreateShipmentRequest(From(), To(), Box(2), new SERAShipmentInformationModel { ServiceType = "priority_mail" });
                    var key = Guid.NewGuid().ToString("D");
                    var label = api.Ship(request, key);
                    Assert.True(label.IsSuccess, label.Message);
                    Assert.StartsWith("9400111", label.tracking_number);
                    Assert.StartsWith("^XA", Encoding.UTF8.GetString(Convert.FromBase64String(label.labels.Single().label_data)));
                    Assert.Equal(label.label_id, api.Ship(request, key).label_id);

                    Assert.True(api.VoidShipment(label.label_id).IsSuccess);
                    var again = api.VoidShipment(label.label_id);
                    Assert.False(again.IsSuccess);
                    Assert.Equal(HttpStatusCode.Conflict, again.StatusCode);
                }
            });
        }
    }
}
