using System.Collections.Generic;
using System.Configuration;
using EvlaVia.CarrierApi.FedEx.V1;
using EvlaVia.CarrierApi.USPS.V1;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.FreightPop;
using GetShipmentResponse = EvlaVia.Common.Models.FreightPop.GetShipment.GetShipmentResponse;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Library.Shippers.Banyan.Api.Models;
using Mode = EvlaVia.CarrierApi.Common.Enums.Mode;

namespace EvlaVia.Library
{
    /// <summary>
    /// The carrier accounts of the setup and the access tokens of the carrier APIs, as the API shippers
    /// and the rate shopping ask for them.
    /// </summary>
    public static class CarrierUtility
    {
        /// <summary>The account number the setup's carrier options give the carrier; empty when it has none.</summary>
        public static string GetAccountNumber(Carriers carrier)
        {
            var carrierOptions = Config.SystemSetup.CarrierOptions;
            switch (carrier)
            {
                case Carriers.UPS: return carrierOptions.UPS.AccountNo;
                case Carriers.FedEx: return carrierOptions.FedEx.AccountNo;
                case Carriers.Endicia: return carrierOptions.Endicia.AccountNo;
                default: return string.Empty;
            }
        }

        /// <summary>A FedEx API token for the API key and secret; null when FedEx refuses them.</summary>
        public static string GetFedexApiAccessToken(string apiKey, string secret, Mode mode)
        {
            return new FedexOauthApi(apiKey, secret, mode).Authenticate()?.access_token;
        }

        /// <summary>A USPS API token for the consumer key and secret, from the set-up base URL if any; null when USPS refuses them.</summary>
        public static string GetUspsApiAccessToken(string consumerKey, string secret, Mode mode)
        {
            return new UspsOauth(consumerKey, secret, mode, Config.SystemSetup.CarrierOptions.USPS.BaseUrl).Authenticate()?.access_token;
        }

        /// <summary>
        /// Checks the Banyan user and password by asking Banyan's REST API (the BanyanUrl setting, else the mode's host)
        /// for the details of no load; the answer's error message when Banyan refuses them.
        /// </summary>
        public static ServiceResponse IsBanyanConnect(string user, string password, string apiKey, BanyanShipmentMode mode)
        {
            var request = new LoadDetailsRequest { AuthenticationData = new AuthenticationData { Username = user, Password = password } };
            var baseUri = ConfigurationManager.AppSettings["BanyanUrl"] ?? $"https://ws.{mode}.banyantechnology.com";
            var rs = ApiClient.PostJson<LoadDetailsRequest, LoadDetailsResponse>(baseUri, "services/api/rest/getLoadDetails", request, "",
                Carriers.Banyan.ToString()).Result;
            if (rs == null)
            {
                return new ServiceResponse { IsSucceeded = false, Message = "Banyan could not be reached." };
            }
            return new ServiceResponse { IsSucceeded = rs.Success, Message = rs.Success ? "" : string.Join(" ", rs.Errors ?? new List<object>()) };
        }

        /// <summary>Signs in to FreightPOP (token/getToken) of the mode's host with the user and password; Code 200 when it gives a token, else its messages in Data.</summary>
        public static GetShipmentResponse FreightPopConnect(string user, string pass, FreightPopShipmentMode mode)
        {
            var url = ConfigurationManager.AppSettings[mode == FreightPopShipmentMode.Live ? "FreightPopUrl" : "FreightPopTestUrl"];
            var response = ApiClient.PostFreightPOPJson<GetTokenRequest, GetTokenResponse>(url, "token/getToken",
                new GetTokenRequest { Username = user, Password = pass }, "").Result;
            if (response?.Code == 200 && !string.IsNullOrEmpty(response.Data?.AccessToken))
            {
                return new GetShipmentResponse { Code = 200, Message = response.Message, Data = new List<object>() };
            }
            return new GetShipmentResponse { Code = response?.Code ?? 0, Message = response?.Message, Data = new List<object> { response?.Message ?? "Invalid login permissions." } };
        }
    }
}
