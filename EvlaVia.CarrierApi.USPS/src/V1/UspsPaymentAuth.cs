/*
 * Exchanges a list of role models for a payment authorization token from the carrier API. The
 * constructor stores the access token and picks a base URL, and GetPaymentAuthToken then maps the
 * roles into a request, posts it as JSON under the access token, and deserializes the reply. Any
 * failure is logged and turned into an empty string rather than an exception.
 */
using Newtonsoft.Json;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.USPS.Models;
using EvlaVia.CarrierApi.USPS.V1.Request.Payment;
using EvlaVia.CarrierApi.USPS.V1.Response.Payment;
using Role = EvlaVia.CarrierApi.USPS.V1.Request.Payment.Role;
using EvlaVia.Common.Helpers;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS.V1
{
    public class UspsPaymentAuth : BaseUspsApi
    {
        /// <summary>
        /// Relative path joined with _BaseUrl in the PostJson call.
        /// </summary>
        private string method = "payments/v3/payment-authorization";
        private HttpClient client = new HttpClient();
        public UspsPaymentAuth(string accessToken, Mode mode)
        {
            this._AccessToken = accessToken;
            // An existing base URL is kept, so mode only matters when none is set yet.
            if (string.IsNullOrEmpty(_BaseUrl))
            {
                _BaseUrl = mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo;
            }

        }

        /// <summary>
        /// Callers must treat an empty string as failure, whether from an HTTP error or a reply
        /// without a token.
        /// </summary>
        public string GetPaymentAuthToken(List<UspsRoleModel> lstUspsRolesModel)
        {
            PaymentRequest request = new PaymentRequest();
            request.roles = LoadRoles(lstUspsRolesModel);

            HttpClient paymentClient = new HttpClient
            {
                Options =
                {
                    Headers =
                    {
                        {"Authorization", "Bearer" }
                    },
                    Authorization = HttpClientAuthorization.Oauth2,
                    AuthToken = this._AccessToken,
                },
            };

            var result = paymentClient.PostJson<PaymentRequest>(this._BaseUrl, method, request);
            var message = result.Message.ToString();
            // On failure only the status code is logged, not the response body.
            if (!result.IsSucceeded)
            {
                logHelper.CarrierApiLogMessage(result.StatusCode.ToString());
                return string.Empty;
            }
            PaymentResponse response = Newtonsoft.Json.JsonConvert.DeserializeObject<PaymentResponse>(message);

            // Covers both a body that deserializes to null and a reply that omits the token field.
            if (response == null || response.paymentAuthorizationToken == null)
            {
                logHelper.CarrierApiLogMessage("Payment API: No response received.");
                return string.Empty;
            }
            logHelper.CarrierApiLogMessage("Payment Authorization Token received.");
            return response.paymentAuthorizationToken;
        }

        /// <summary>
        /// Maps each model to one Role in the same order; an empty list gives no roles, and a null
        /// list throws in the foreach.
        /// </summary>
        private List<Role> LoadRoles(List<UspsRoleModel> lstUspsRolesModel)
        {
            List<Role> roles = new List<Role>();
            foreach (var roleModel in lstUspsRolesModel)
            {
                roles.Add(new Role()
                {
                    roleName = (roleModel.RoleName),
                    accountNumber = roleModel.AccountNumber,
                    accountType = roleModel.AccountType,
                    CRID = roleModel.CRID,
                    manifestMID = roleModel.ManifestMID,
                    MID = roleModel.MID,
                });
            }
            return roles;
        }
    }
}
