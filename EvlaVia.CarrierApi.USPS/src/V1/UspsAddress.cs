/*
 * Checks a ship-to address with one authenticated GET to the USPS address endpoint, using a query
 * string built from the address fields and the bearer token given at construction. The host comes
 * from configuration when one is set, otherwise from the mode. HTTP failures and exceptions are
 * logged and returned as null, so callers must test for null before reading the result.
 */
using Newtonsoft.Json;
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.USPS.V1.Response.Address;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using System;
using System.Linq;
using System.Text;

namespace EvlaVia.CarrierApi.USPS.V1
{
    public class UspsAddress : BaseUspsApi
    {
        #region CONSTRUCTOR

        public UspsAddress(string accessToken, Mode mode)            
    {
            this._AccessToken = accessToken;
            this._Mode = mode;
            // _BaseUrl is only empty here when the base constructor found no configured URL.
            if (string.IsNullOrEmpty(this._BaseUrl))
            {
                this._BaseUrl = mode == Mode.Live
              ? this._BaseUrlLive
              : this._BaseUrlDemo;
            }
        }

        #endregion CONSTRUCTOR

        #region PRIVATE VARIABLE

        /// <summary>
        /// Relative path appended to _BaseUrl for every verification request.
        /// </summary>
        private string method = "addresses/v3/address";
        /// <summary>
        /// Parsed result of the latest successful call, kept on the instance and returned at the
        /// end of VerifyAddress.
        /// </summary>
        private AddressResponse addressResponse;

        #endregion PRIVATE VARIABLE

        #region PUBLIC API FUNCTION

        public AddressResponse VerifyAddress(ShipToModel toAddress)
        {
            try
            {
                var httpClient = new HttpClient();
                httpClient.Options.Headers.Add("Authorization", "Bearer");
                httpClient.Options.Authorization = HttpClientAuthorization.Header;
                httpClient.Options.AuthToken = this._AccessToken;
                StringBuilder stringBuilder = new StringBuilder();
                // Uri.EscapeDataString throws on null, so a null Address1, City or state, like a
                // null PostalCode, ends in the catch block and a null result.
                stringBuilder.Append("streetAddress=" + Uri.EscapeDataString(toAddress.Address1));
                stringBuilder.Append("&city=" + Uri.EscapeDataString(toAddress.City));
                stringBuilder.Append("&state=" + Uri.EscapeDataString(toAddress.StateProvinceCounty));
                // ZIPCode takes at most the first five characters; for example, "12345-6789" gives
                // "12345", and shorter codes pass unchanged.
                stringBuilder.Append("&ZIPCode=" + Uri.EscapeDataString(toAddress.PostalCode.Length > 5 ? toAddress.PostalCode.Substring(0, 5) : toAddress.PostalCode));
                // Only codes of nine or more characters send ZIPPlus4, taken from the last four
                // characters: "12345-6789" and "123456789" both give "6789", while "12345678"
                // sends no ZIPPlus4.
                if (toAddress.PostalCode.Length >= 9)
                    stringBuilder.Append("&ZIPPlus4=" + Uri.EscapeDataString(toAddress.PostalCode.Substring(toAddress.PostalCode.Length - 4, 4)));
                string requestMethod = string.Format("{0}?{1}", 
                    this.method,
                    stringBuilder.ToString());
                this.logHelper.CarrierApiLogMessage("---------USPS Verify Address request data----------------");
                this.logHelper.CarrierApiLogMessage(requestMethod);
                ServiceResponse addressResponse = httpClient.GetServiceResponse(this._BaseUrl, requestMethod);
                if (!addressResponse.IsSucceeded)
                {
                    this.logHelper.CarrierApiLogMessage("---------USPS Verify Address Response Error----------------");
                    this.logHelper.CarrierApiLogMessage(string.Format("StatusCode: {0}, {1}", addressResponse.StatusCode, addressResponse.Message));
                    return null;
                }
                // Deserialization runs only after a successful reply; the model is serialized
                // again only to write an indented copy to the log.
                this.addressResponse = JsonConvert.DeserializeObject<AddressResponse>(addressResponse.Message.ToString());
                string json = JsonConvert.SerializeObject(this.addressResponse, Formatting.Indented);
                this.logHelper.CarrierApiLogMessage("---------USPS Verify Address Response Data----------------");
                this.logHelper.CarrierApiLogMessage(json);
            }
            catch (Exception ex)
            {
                this.logHelper.CarrierApiLogMessage("---------Exception caught while calling USPS Verify Address Api----------------");
                this.logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                this.logHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.StackTrace);
                return null;
            }
            return this.addressResponse;
        }

        #endregion PUBLIC API FUNCTION        
    }
}
