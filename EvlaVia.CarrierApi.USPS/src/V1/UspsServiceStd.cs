/*
 * Fetches USPS delivery estimates for an origin and destination ZIP pair and returns them as a
 * list. The constructor stores the access token and picks the live or demo base URL.
 * GetServiceEstimates builds the query path, sends an authenticated GET, and logs the request and
 * the response. It returns null when the call fails or yields no estimates.
 */
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.USPS.V1.Response.ServiceStd;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using System;
using System.Collections.Generic;
using System.Net;

namespace EvlaVia.CarrierApi.USPS.V1
{
    public class UspsServiceStd : BaseUspsApi
    {
        /// <summary>
        /// Each GetServiceEstimates call overwrites this with the full query path, so this value is
        /// only the starting default.
        /// </summary>
        private string method = "service-standards/v3/estimates";

        public UspsServiceStd(string accessToken, Mode mode)
        {
            _AccessToken = accessToken;

            //Save Base URL if not already stored
            if (string.IsNullOrEmpty(_BaseUrl))
            {
                _BaseUrl = (mode == Mode.Live) ? _BaseUrlLive : _BaseUrlDemo;
            }
        }
        public List<ServiceEstimate> GetServiceEstimates(string originZIPCode, string destinationZIPCode, string mailClass = null)
        {
            List<ServiceEstimate> estimates = new List<ServiceEstimate>();
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.Options.Headers.Add("Authorization", "Bearer");
                httpClient.Options.Authorization = HttpClientAuthorization.Bearer;
                httpClient.Options.AuthToken = _AccessToken;
                // ZIP codes are appended as given, unencoded; for example 10001 and 90210 give
                // service-standards/v3/estimates?originZIPCode=10001&destinationZIPCode=90210.
                method = "service-standards/v3/estimates?originZIPCode=" + originZIPCode + "&destinationZIPCode=" + destinationZIPCode;
                if (!string.IsNullOrEmpty(mailClass))
                {
                    method = method + "&mailClass=" + mailClass;
                }
                logHelper.CarrierApiLogMessage("---------USPS ServiceEstimates API request data----------------");
                logHelper.CarrierApiLogMessage(method);

                ServiceResponse result = httpClient.GetServiceResponse(_BaseUrl, method);
                if (!result.IsSucceeded)
                {
                    logHelper.CarrierApiLogMessage("---------USPS ServiceEstimate API Response Error----------------");
                    logHelper.CarrierApiLogMessage(string.Format("StatusCode: {0}, {1}", result.StatusCode, result.Message));
                    return null;
                }

                // The response body is expected to be a JSON array of estimates.
                estimates = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServiceEstimate>>(result.Message.ToString());
                if (estimates == null || estimates.Count == 0)
                {
                    logHelper.CarrierApiLogMessage("USPS ServiceEstimate Response is null.");
                    return null;
                }

                logHelper.CarrierApiLogMessage("---------USPS ServiceEstimate API Response----------------");
                logHelper.CarrierApiLogMessage(Newtonsoft.Json.JsonConvert.SerializeObject(estimates, Newtonsoft.Json.Formatting.Indented));
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a caller may receive the initial
                // empty list here rather than the null returned for a failed or empty response.
                logHelper.LogMessage("USPS ServiceEstimate: " + ex.ToString(), "");
            }
            return estimates;
        }
    }
}
