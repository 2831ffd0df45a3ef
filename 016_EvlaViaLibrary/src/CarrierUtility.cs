using EvlaVia.CarrierApi.FedEx.V1;
using EvlaVia.CarrierApi.USPS.V1;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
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
    }
}
