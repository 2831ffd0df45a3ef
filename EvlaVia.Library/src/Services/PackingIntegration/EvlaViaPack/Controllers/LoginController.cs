using Newtonsoft.Json;
using EvlaVia.Common.Helpers;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Models.Pack;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Models.Pack.Responses;
using System;
using System.Threading.Tasks;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Controllers
{
    /// <summary>
    /// Static controller that authenticates an incoming <see cref="LoginRequest"/> against
    /// EvlaVia Central and, on success, establishes a local access-token session and
    /// returns a serialized <see cref="LoginResponse"/>.
    /// </summary>
    /// <remarks>
    /// Responsibilities (single-responsibility boundary):
    /// <list type="bullet">
    /// <item>Deserialize the raw login request JSON.</item>
    /// <item>Cache the deserialized request in <see cref="Config.Pack.LoginRequest"/> so that
    /// other controllers can read the workstation identifier without re-deserializing.</item>
    /// <item>Call EvlaVia Central's <c>api/AccountApi/Authenticate</c> endpoint.</item>
    /// <item>On success, mint a new access-token GUID, register the session via
    /// <see cref="PackTokenService.GenerateAccessTokenFile"/>, and report the
    /// authenticated user's first/last name and permission level (<c>admin</c> vs
    /// <c>user</c>).</item>
    /// <item>On failure, build a <see cref="LoginResponse"/> with
    /// <c>IsSuccess = false</c> and return the serialized payload.</item>
    /// </list>
    /// </remarks>
    public static class LoginController
    {
        /// <summary>
        /// Processes a login request JSON payload and returns the serialized
        /// <see cref="LoginResponse"/>.
        /// </summary>
        /// <param name="requestJson">
        /// The serialized <see cref="LoginRequest"/> sent by the EvlaVia Pack client.
        /// </param>
        /// <returns>
        /// A JSON string containing the serialized <see cref="LoginResponse"/>. On
        /// successful authentication, the payload carries <c>IsSuccess = true</c>,
        /// the user's name, the workstation identifier, and the access token. On
        /// authentication failure, the payload carries <c>IsSuccess = false</c> with
        /// a populated <c>Message</c>.
        /// </returns>
        /// <exception cref="Newtonsoft.Json.JsonException">
        /// Thrown when <paramref name="requestJson"/> is not a valid
        /// <see cref="LoginRequest"/> JSON document.
        /// </exception>
        public static async Task<string> HandleLogin(string requestJson)
        {
            LoginRequest loginRequest = JsonConvert.DeserializeObject<LoginRequest>(requestJson);

            // Cache the login request so subsequent API calls can read it.
            Config.Pack.LoginRequest = loginRequest;

            ServiceResponse response = await ApiHelper.PostObjectAsJson<LoginRequest>(
                Config.License.EvlaViaCentralEndpoint,
                "api/AccountApi/Authenticate",
                loginRequest);

            LoginResponse loginResponse = new LoginResponse
            {
                Response = "Login",
                WorkstationIdentifier = loginRequest.WorkstationIdentifier,
                UserName = loginRequest.Username
            };

            if (response.IsSucceeded)
            {
                AuthDTO authDTO = JsonConvert.DeserializeObject<AuthDTO>(response.Message.ToString());
                string accessToken = Guid.NewGuid().ToString();
                string level = "admin";

                if (authDTO.User.UserType == "CustomerUser")
                {
                    level = "user";
                }

                loginResponse.Message = "Login successful.";
                loginResponse.IsSuccess = true;
                loginResponse.UserId = authDTO.User.Id;
                loginResponse.FirstName = authDTO.User.FirstName;
                loginResponse.LastName = authDTO.User.LastName;
                loginResponse.Level = level;
                loginResponse.AccessToken = accessToken;

                PackTokenService.GenerateAccessTokenFile(loginRequest.Username, accessToken);
            }
            else
            {
                loginResponse.Message = "Invalid username or password.";
                loginResponse.IsSuccess = false;
            }

            return JsonConvert.SerializeObject(loginResponse, Formatting.None, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
        }
    }
}
