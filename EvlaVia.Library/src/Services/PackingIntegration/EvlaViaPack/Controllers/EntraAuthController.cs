/*
 * Runs a two-step Microsoft Entra sign-in for the Pack client, using the OAuth 2.0 authorization
 * code flow with PKCE. HandleSignInBegin fetches the customer's Entra settings from EvlaVia
 * Central and creates a code verifier. It stores a flow record in a process-wide dictionary for
 * five minutes and returns the flowId with a Microsoft authorize URL that redirects to the
 * client's loopback URI. HandleSignInCompleteAsync takes that flowId and the returned code and
 * removes the flow. It redeems the code at the Microsoft token endpoint with the stored verifier
 * and secret, has Central validate the access token, and issues a Pack login response with a fresh
 * access token. Failures are returned as JSON built by BuildBeginError or BuildLoginFailure.
 */
using Newtonsoft.Json;

using EvlaVia.Configuration;
using EvlaVia.Configuration.Models.Pack;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Models.Pack.Responses;
using EvlaVia.Helpers;

using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Controllers
{
    public static class EntraAuthController
    {
        /// <summary>
        /// Used as both Response and Type on successful begin replies; error replies set only
        /// Response.
        /// </summary>
        private const string BeginResponseType = "EntraSignInBeginResult";
        /// <summary>
        /// Checked on completion and by CleanupExpiredFlows; a flow created at 10:00:00 UTC is
        /// rejected from 10:05:00 on.
        /// </summary>
        private static readonly TimeSpan FlowLifetime = TimeSpan.FromMinutes(5);
        private static readonly HttpClient httpClient = new HttpClient();
        /// <summary>
        /// Flows keyed by flowId. The dictionary is shared by begin, complete and cleanup across
        /// all calls in the process; ConcurrentDictionary lets them add, remove and enumerate
        /// without locks.
        /// </summary>
        private static readonly ConcurrentDictionary<string, EntraFlowState> flows = new ConcurrentDictionary<string, EntraFlowState>();

        public static string HandleSignInBegin(string requestJson)
        {
            EntraSignInBeginRequest request;
            try
            {
                request = JsonConvert.DeserializeObject<EntraSignInBeginRequest>(requestJson);
            }
            catch (JsonException ex)
            {
                LogHelper.LogMessage($"JSON deserialization error in EntraSignInBegin:{Environment.NewLine}{ex}");
                // RequestId is passed as null because the request could not be parsed.
                return BuildBeginError(null, "Invalid request format.");
            }

            // The loopback URI is required because it becomes redirect_uri in both the authorize
            // URL and the later token exchange, and the two must match.
            if (request == null || String.IsNullOrWhiteSpace(request.LoopbackUri))
            {
                return BuildBeginError(request?.RequestId, "loopbackUri is required.");
            }

            try
            {
                // Central is asked on every begin, so a customer's Entra settings take effect on
                // the next sign-in attempt.
                var entraConfig = GetEntraConfig();
                if (entraConfig == null || !entraConfig.IsEnabled)
                {
                    return BuildBeginError(request.RequestId, "Microsoft sign-in is not enabled for this customer.");
                }

                // 64 random bytes encode to 88 Base64 characters with two padding signs, leaving
                // an 86-character verifier; the SHA-256 challenge is 32 bytes, giving 43
                // characters.
                string codeVerifier = GenerateRandomBase64Url(64);
                string codeChallenge = ComputeChallenge(codeVerifier);
                // Both GUIDs use the "N" format, 32 hex digits without hyphens. The state goes
                // into the authorize URL, and the flowId goes back to the client.
                string expectedState = Guid.NewGuid().ToString("N");
                string flowId = Guid.NewGuid().ToString("N");

                // The flow snapshots tenant, client, secret and scope, so completion redeems the
                // code with the same settings that built the authorize URL.
                var flow = new EntraFlowState
                {
                    FlowId = flowId,
                    CodeVerifier = codeVerifier,
                    RedirectUri = request.LoopbackUri,
                    WorkstationIdentifier = request.WorkstationIdentifier,
                    EntraTenantId = entraConfig.TenantId,
                    EntraClientId = entraConfig.ClientId,
                    EntraClientSecret = entraConfig.ClientSecret,
                    EntraScope = entraConfig.Scope,
                    ExpectedState = expectedState,
                    ExpiresAt = DateTime.UtcNow.Add(FlowLifetime),
                };

                // Stored before cleanup runs; a new flow expires five minutes ahead, so cleanup
                // cannot remove it.
                flows[flowId] = flow;
                CleanupExpiredFlows();

                string authorizeUrl = BuildAuthorizeUrl(flow, codeChallenge);

                var payload = new EntraSignInBeginResponse
                {
                    Response = BeginResponseType,
                    Type = BeginResponseType,
                    RequestId = request.RequestId,
                    Success = true,
                    FlowId = flowId,
                    AuthorizeUrl = authorizeUrl,
                };

                return JsonConvert.SerializeObject(payload, Formatting.None, responseJsonSettings);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"Exception in HandleSignInBegin:{Environment.NewLine}{ex}");
                // The request is non-null here because the null case returned before the try
                // block.
                return BuildBeginError(request.RequestId, "Sign-in could not be started.");
            }
        }

        public static async Task<string> HandleSignInCompleteAsync(string requestJson)
        {
            EntraSignInCompleteRequest request;
            try
            {
                request = JsonConvert.DeserializeObject<EntraSignInCompleteRequest>(requestJson);
            }
            catch (JsonException ex)
            {
                LogHelper.LogMessage($"JSON deserialization error in EntraSignInComplete:{Environment.NewLine}{ex}");
                return BuildLoginFailure(null, "Invalid request format.");
            }

            if (request == null || String.IsNullOrWhiteSpace(request.FlowId) || String.IsNullOrWhiteSpace(request.Code))
            {
                return BuildLoginFailure(request?.WorkstationIdentifier, "flowId and code are required.");
            }

            // Consume the flow up-front so it cannot be replayed even if exchange fails.
            if (!flows.TryRemove(request.FlowId, out var flow))
            {
                // Unknown ids include flows already completed, flows removed by cleanup and ids
                // never issued.
                return BuildLoginFailure(request.WorkstationIdentifier, "Sign-in took too long or was already used. Please try again.");
            }

            // An expired flow not yet cleaned up is rejected here, and TryRemove above has already
            // removed it.
            if (flow.ExpiresAt <= DateTime.UtcNow)
            {
                return BuildLoginFailure(request.WorkstationIdentifier, "Sign-in took too long. Please try again.");
            }

            // The workstation recorded at begin wins over the one sent at completion; the request
            // value is used only when the stored one is blank.
            string workstation = !String.IsNullOrWhiteSpace(flow.WorkstationIdentifier) ? flow.WorkstationIdentifier : request.WorkstationIdentifier;

            try
            {
                // ExchangeCodeAsync returns null on a non-success HTTP status, and the check below
                // catches that case.
                var tokens = await ExchangeCodeAsync(flow, request.Code).ConfigureAwait(false);
                if (tokens == null || String.IsNullOrWhiteSpace(tokens.AccessToken))
                {
                    return BuildLoginFailure(workstation, "Microsoft rejected the authorization code.");
                }

                var authDTO = await ValidateAtCentralAsync(tokens.AccessToken).ConfigureAwait(false);
                if (authDTO == null || authDTO.User == null)
                {
                    return BuildLoginFailure(workstation, "Sign-in could not be validated by EvlaVia Central.");
                }

                if (!authDTO.User.IsPack)
                {
                    return BuildLoginFailure(workstation, "Access denied. Your account is not authorized to use Pack. Please contact your administrator.");
                }

                // The shared Config.Pack state receives a LoginRequest carrying only the user name
                // and workstation, with no password.
                LoginRequest synthLoginRequest = new LoginRequest
                {
                    Username = authDTO.User.UserName,
                    WorkstationIdentifier = workstation,
                };
                Config.Pack.LoginRequest = synthLoginRequest;

                // The Pack access token is a new GUID, independent of the Microsoft token, and is
                // handed to PackTokenService under the user name.
                string accessToken = Guid.NewGuid().ToString();
                PackTokenService.GenerateAccessTokenFile(authDTO.User.UserName, accessToken);

                // Only the exact value "CustomerUser" maps to "user"; any other value, including
                // null, yields "admin".
                string level = authDTO.User.UserType == "CustomerUser" ? "user" : "admin";

                var loginResponse = new LoginResponse
                {
                    Response = "Login",
                    UserId = authDTO.User.Id,
                    WorkstationIdentifier = workstation,
                    UserName = authDTO.User.UserName,
                    Message = "Login successful.",
                    IsSuccess = true,
                    FirstName = authDTO.User.FirstName,
                    LastName = authDTO.User.LastName,
                    Level = level,
                    AccessToken = accessToken,
                };

                return JsonConvert.SerializeObject(loginResponse, Formatting.None, responseJsonSettings);
            }
            catch (HttpRequestException ex)
            {
                LogHelper.LogMessage($"Network error in HandleSignInComplete:{Environment.NewLine}{ex}");
                return BuildLoginFailure(workstation, "Network error during sign-in.");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"Exception in HandleSignInComplete:{Environment.NewLine}{ex}");
                return BuildLoginFailure(workstation, "Sign-in failed unexpectedly.");
            }
        }

        /// <summary>
        /// Returns a disabled config when Central's call fails or when the client or tenant id is
        /// blank. Otherwise IsEnabled comes from Central's own flag.
        /// </summary>
        private static EntraConfig GetEntraConfig()
        {
            var apiHelper = new EvlaVia.Helpers.ApiHelper();
            var responseData = apiHelper.GetEntraConfig(Config.License.EvlaViaCentralEndpoint);

            if (!responseData.IsSucceeded)
            {
                return new EntraConfig { IsEnabled = false };
            }

            // Central returns the settings as JSON in Message, which is converted to a string and
            // parsed.
            var configModel = JsonConvert.DeserializeObject<EvlaVia.Common.Models.Entra.ConfigurationModel>(responseData.Message.ToString());
            var clientId = configModel.ClientId;
            var tenantId = configModel.TenantId;
            var scope = configModel.Scope;
            var secretValue = configModel.SecretValue;

            if (String.IsNullOrWhiteSpace(clientId) || String.IsNullOrWhiteSpace(tenantId))
            {
                return new EntraConfig { IsEnabled = false };
            }

            if (String.IsNullOrWhiteSpace(scope))
            {
                scope = $"api://{clientId}/access_as_user";
            }

            return new EntraConfig
            {
                IsEnabled = configModel.IsEnabled,
                ClientId = clientId,
                TenantId = tenantId,
                Scope = scope,
                ClientSecret = secretValue,
            };
        }

        private static string BuildAuthorizeUrl(EntraFlowState flow, string codeChallenge)
        {
            string scopeParam = String.IsNullOrWhiteSpace(flow.EntraScope) ? "openid profile email" : $"openid profile email {flow.EntraScope}";

            var sb = new StringBuilder();
            sb.Append("https://login.microsoftonline.com/").Append(flow.EntraTenantId).Append("/oauth2/v2.0/authorize");
            sb.Append("?client_id=").Append(Uri.EscapeDataString(flow.EntraClientId));
            sb.Append("&response_type=code");
            sb.Append("&redirect_uri=").Append(Uri.EscapeDataString(flow.RedirectUri));
            // The query response mode makes Microsoft return the code and state in the loopback
            // URI's query string.
            sb.Append("&response_mode=query");
            sb.Append("&scope=").Append(Uri.EscapeDataString(scopeParam));
            // The challenge and state contain only URL-safe characters, so they are appended
            // without escaping.
            sb.Append("&code_challenge=").Append(codeChallenge);
            sb.Append("&code_challenge_method=S256");
            sb.Append("&state=").Append(flow.ExpectedState);
            // select_account makes Microsoft show the account picker even when a session already
            // exists.
            sb.Append("&prompt=select_account");

            return sb.ToString();
        }

        private static async Task<TokenResponse> ExchangeCodeAsync(EntraFlowState flow, string code)
        {
            // The verifier pairs with the challenge sent at begin, and redirect_uri must equal the
            // one in the authorize URL, or Microsoft rejects the code.
            var form = new System.Collections.Generic.Dictionary<string, string>
            {
                ["client_id"] = flow.EntraClientId,
                ["client_secret"] = flow.EntraClientSecret,
                ["grant_type"] = "authorization_code",
                ["code"] = code,
                ["redirect_uri"] = flow.RedirectUri,
                ["code_verifier"] = flow.CodeVerifier,
            };

            string url = $"https://login.microsoftonline.com/{flow.EntraTenantId}/oauth2/v2.0/token";

            using (FormUrlEncodedContent content = new FormUrlEncodedContent(form))
            using (HttpResponseMessage response = await httpClient.PostAsync(url, content).ConfigureAwait(false))
            {
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // On a non-success status the status code and body are logged and null is
                // returned, rather than throwing.
                if (!response.IsSuccessStatusCode)
                {
                    LogHelper.LogMessage($"Microsoft token exchange failed ({(int)response.StatusCode}): {body}");
                    return null;
                }

                // TokenResponse maps the endpoint's snake_case fields through its JsonProperty
                // attributes.
                return JsonConvert.DeserializeObject<TokenResponse>(body);
            }
        }

        private static async Task<AuthDTO> ValidateAtCentralAsync(string accessToken)
        {
            // Only the Microsoft access token is sent; EntraUserId is left as an empty string.
            var payload = new EvlaVia.Common.Models.EntraLoginModel
            {
                AccessToken = accessToken,
                EntraUserId = string.Empty,
            };

            var response = await EvlaVia.Common.Helpers.ApiHelper.PostObjectAsJson<EvlaVia.Common.Models.EntraLoginModel>(Config.License.EvlaViaCentralEndpoint, "api/AccountApi/AuthenticateEntra", payload).ConfigureAwait(false);

            // A null response, a failed response or an empty message all yield null, and the
            // caller turns that into a validation failure.
            if (response == null || !response.IsSucceeded || response.Message == null)
            {
                LogHelper.LogMessage($"Central AuthenticateEntra failed: {response?.Message}");
                return null;
            }

            return JsonConvert.DeserializeObject<AuthDTO>(response.Message.ToString());
        }

        private static string GenerateRandomBase64Url(int byteLength)
        {
            byte[] bytes = new byte[byteLength];
            // Bytes come from the cryptographic generator, not System.Random.
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }

            return Base64UrlEncode(bytes);
        }

        private static string ComputeChallenge(string verifier)
        {
            using (var sha = SHA256.Create())
            {
                // The verifier is Base64Url text, so ASCII encoding maps each character to exactly
                // one byte.
                byte[] hash = sha.ComputeHash(Encoding.ASCII.GetBytes(verifier));
                return Base64UrlEncode(hash);
            }
        }

        private static string Base64UrlEncode(byte[] bytes)
        {
            // Converts standard Base64 to the URL-safe form. For example, bytes FB FF give "+/8=",
            // which becomes "-_8".
            return Convert.ToBase64String(bytes)
                .TrimEnd('=')
                .Replace('+', '-')
                .Replace('/', '_');
        }

        /// <summary>
        /// Runs only from HandleSignInBegin. Enumerating a ConcurrentDictionary while removing
        /// entries does not throw.
        /// </summary>
        private static void CleanupExpiredFlows()
        {
            DateTime now = DateTime.UtcNow;
            foreach (var kvp in flows)
            {
                if (kvp.Value.ExpiresAt <= now)
                {
                    flows.TryRemove(kvp.Key, out _);
                }
            }
        }

        /// <summary>
        /// Shared by all replies so null fields are dropped. For example, successful begin replies
        /// carry no ErrorMessage, and errors carry no FlowId or AuthorizeUrl.
        /// </summary>
        private static readonly JsonSerializerSettings responseJsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        private static string BuildBeginError(string requestId, string message)
        {
            // Type is left null here, so error replies omit it; Success false is still written
            // because bool is not nullable.
            var response = new EntraSignInBeginResponse
            {
                Response = BeginResponseType,
                RequestId = requestId,
                Success = false,
                ErrorMessage = message,
            };
            return JsonConvert.SerializeObject(response, Formatting.None, responseJsonSettings);
        }

        private static string BuildLoginFailure(string workstationIdentifier, string message)
        {
            // Failures reuse the LoginResponse shape with Response "Login", so the client parses
            // success and failure the same way.
            var response = new LoginResponse
            {
                Response = "Login",
                WorkstationIdentifier = workstationIdentifier,
                Message = message,
                IsSuccess = false,
            };
            return JsonConvert.SerializeObject(response, Formatting.None, responseJsonSettings);
        }

        private class EntraSignInBeginRequest
        {
            public string Type { get; set; }
            public string RequestId { get; set; }
            public string LoopbackUri { get; set; }
            public string WorkstationIdentifier { get; set; }
        }

        private class EntraSignInBeginResponse
        {
            public string Response { get; set; }
            public string Type { get; set; }
            public string RequestId { get; set; }
            public bool Success { get; set; }
            public string FlowId { get; set; }
            public string AuthorizeUrl { get; set; }
            public string ErrorMessage { get; set; }
        }

        private class EntraSignInCompleteRequest
        {
            public string Type { get; set; }
            public string RequestId { get; set; }
            public string FlowId { get; set; }
            public string Code { get; set; }
            public string WorkstationIdentifier { get; set; }
        }

        /// <summary>
        /// Held only in memory in the flows dictionary, so pending sign-ins do not survive a
        /// process restart.
        /// </summary>
        private class EntraFlowState
        {
            public string FlowId { get; set; }
            public string CodeVerifier { get; set; }
            public string RedirectUri { get; set; }
            public string WorkstationIdentifier { get; set; }
            public string EntraTenantId { get; set; }
            public string EntraClientId { get; set; }
            public string EntraClientSecret { get; set; }
            public string EntraScope { get; set; }
            public string ExpectedState { get; set; }
            public DateTime ExpiresAt { get; set; }
        }

        private class EntraConfig
        {
            public bool IsEnabled { get; set; }
            public string ClientId { get; set; }
            public string TenantId { get; set; }
            public string Scope { get; set; }
            public string ClientSecret { get; set; }
        }

        /// <summary>
        /// Matches the Microsoft token endpoint's JSON reply.
        /// </summary>
        private class TokenResponse
        {
            [JsonProperty("access_token")]
            public string AccessToken { get; set; }

            [JsonProperty("id_token")]
            public string IdToken { get; set; }

            [JsonProperty("token_type")]
            public string TokenType { get; set; }

            [JsonProperty("expires_in")]
            public int ExpiresIn { get; set; }
        }
    }
}
