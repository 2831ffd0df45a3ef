/*
 * Resolves, stores and renews the OAuth tokens of SERA accounts, and keeps each account's Status
 * and LastError in step with the outcome. GetAccessToken loads all accounts and picks one by Code,
 * or falls back to the authorized one. It renews the token when it is within a minute of expiry.
 * Renew serializes work per account Id with a lock, first rechecks the repository for a token
 * saved in the meantime, then calls EndiciaOAuth and writes the reply back through ApplyToken.
 * Authorize handles the first code exchange after the browser sign-in that GetAuthorizeUrl starts.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Helpers;
using EvlaVia.CarrierApi.Endicia.V1;
using EvlaVia.CarrierApi.Endicia.V1.Response;
using EvlaVia.CarrierApi.Endicia.V1.Request.Rate;
using EvlaVia.Helpers.Serialization;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.CarrierApi.Endicia
{
    /// <summary>
    /// Resolves a valid Endicia OAuth access token for a SERA account. The token is
    /// obtained via the Authorization Code flow and refreshed with its refresh token.
    /// </summary>
    public static class EndiciaTokenManager
    {
        /// <summary>
        /// The margin before the expiry time within which the token is renewed
        /// </summary>
        private static readonly TimeSpan RenewMargin = TimeSpan.FromMinutes(1);

        private static readonly LogHelper logHelper = new LogHelper();

        /// <summary>
        /// The serialization guard of each SERA account. Endicia issues a new refresh
        /// token with every refreshed access token, so two concurrent refreshes would
        /// invalidate one of them.
        /// </summary>
        private static readonly ConcurrentDictionary<int, object> renewLocks =
            new ConcurrentDictionary<int, object>();

        #region Mode

        /// <summary>
        /// Gets the Mode of the account, or Test when the account has an unrecognized Mode value
        /// </summary>
        public static Mode GetMode(SERAAccount account)
        {
            // Case-insensitive, so "live" or "LIVE" gives Live. A null, empty or unknown value
            // such as "prod" gives Test, which keeps an unclear setting on the test hosts.
            return Enum.TryParse(account.Mode, true, out Mode mode) ? mode : Mode.Demo;
        }

        #endregion

        #region Token management

        /// <summary>
        /// Determines whether the stored access token expires within the renew margin
        /// </summary>
        public static bool IsExpiring(SERAAccount account)
        {
            // An account with no expiry time counts as expiring, so it is always renewed. Example:
            // a token expiring 50 seconds from now is within the one-minute margin and counts as
            // expiring; one expiring in 90 seconds does not. The comparison uses UTC, matching the
            // UTC values ApplyToken writes.
            return !account.ExpiresAt.HasValue || account.ExpiresAt.Value <= DateTime.UtcNow.Add(RenewMargin);
        }

        /// <summary>
        /// Gets the browser URL to start OAuth authorization of the account
        /// </summary>
        public static string GetAuthorizeUrl(SERAAccount account, string redirectUrl)
        {
            // Throws when redirectUrl or the account's ClientId is empty, because
            // EndiciaOAuth.GetAuthorizeUrl checks both.
            return CreateClient(account).GetAuthorizeUrl(redirectUrl);
        }

        /// <summary>
        /// Exchanges an authorization code for tokens and saves them on the account
        /// </summary>
        /// <param name="error">The reason of the failure</param>
        /// <returns>true when authorization succeeds</returns>
        public static bool Authorize(SERAAccount account, string code, string redirectUrl, SERAAccountRepository repository, out string error)
        {
            // The redirect URL is forwarded unchanged; under OAuth 2.0 it must match the one used
            // to build the authorize URL for the code exchange to be accepted.
            EndiciaTokenResult result = CreateClient(account).ExchangeCode(code, redirectUrl);
            if (result.IsSuccess)
            {
                ApplyToken(account, result.Token, "authorization_code");
                repository.Save(account);

                error = null;
                return true;
            }

            // On failure the stored tokens stay untouched. Only Status and a time-stamped
            // LastError change, and the account is saved anyway.
            error = "Endicia authorization failed: " + result.Error;
            account.Status = SERAAccountStatus.Error.ToString();
            account.LastError = Stamp(error);
            repository.Save(account);
            return false;
        }

        /// <summary>
        /// Clears the stored tokens of the account
        /// </summary>
        public static void ClearToken(SERAAccount account)
        {
            // Only the account object changes and nothing is saved here, so the caller must
            // persist it through the repository. LastRefreshedAt is left as it was.
            account.AccessToken = account.RefreshToken = account.TokenType = account.GrantType = null;
            account.ExpiresIn = null;
            account.IssuedAt = account.ExpiresAt = account.RefreshTokenExpiresAt = null;
            account.Status = SERAAccountStatus.NotAuthorized.ToString();
            account.LastError = null;
        }

        /// <summary>
        /// Gets a valid access token to send to carrier API, using the account of the ship request
        /// </summary>
        public static ServiceResponse GetAccessToken(ShipRequest shipRequest)
        {
            // A missing request or missing shipment information gives a null account Code, which
            // selects the authorized account.
            return GetAccessToken(shipRequest?.ShipmentInformation?.ShipperAccount);
        }

        /// <summary>
        /// Gets a valid access token to send to carrier API, on the account of the ship request.
        /// It renews an almost-expired token.
        /// </summary>
        /// <param name="accountCode">The account Code of the ship request, null/empty to use the
        /// only authorized account</param>
        /// <returns>AccessToken, Mode and the SERA account in the Message when the success</returns>
        public static ServiceResponse GetAccessToken(string accountCode)
        {
            // Starts as succeeded; every failure path goes through Fail, which turns it off and
            // puts the error text in Message.
            ServiceResponse result = new ServiceResponse()
            {
                IsSucceeded = true
            };

            try
            {
                // All accounts are loaded on every call. The selected instance is the one Renew
                // updates and saves.
                List<SERAAccount> accounts = new SERAAccountRepository().GetAll();
                SERAAccount account = SelectAccount(accounts, accountCode, out string error);
                if (account == null)
                {
                    return Fail(result, error);
                }

                // An account that was never authorized, or was cleared by ClearToken, has no token
                // to renew, so this fails before any network call.
                if (string.IsNullOrWhiteSpace(account.AccessToken))
                {
                    return Fail(result, "SERA account '" + account.Code + "' is not authorized. Get the Endicia API access token on the Postal API Configuration screen.");
                }

                // Renew the token that is about to expire on the Endicia side
                if (IsExpiring(account) && !Renew(account, out error))
                {
                    // The error here is the one Renew produced, replacing anything SelectAccount
                    // set.
                    return Fail(result, "SERA account '" + account.Code + "': " + error);
                }

                // On success Message holds an EndiciaAccessToken object rather than text, so
                // callers must cast it. The Mode taken from the account decides between the test
                // and live hosts.
                result.Message = new EndiciaAccessToken()
                {
                    AccessToken = account.AccessToken,
                    Mode = GetMode(account),
                    Account = account
                };
            }
            catch (Exception ex)
            {
                // Any exception, such as a repository failure, is logged in full and returned as a
                // failed response that carries only the exception message.
                logHelper.LogMessage(ex.ToString(), "");
                Fail(result, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Selects the SERA account of a ship request. Without an account Code the
        /// authorized account is used.
        /// </summary>
        private static SERAAccount SelectAccount(List<SERAAccount> accounts, string accountCode, out string error)
        {
            error = null;
            if (accounts.Count == 0)
            {
                error = "No SERA account is configured. Add one on the Postal API Configuration screen.";
                return null;
            }

            // Select the account of the ship request when it is filled in
            if (!string.IsNullOrWhiteSpace(accountCode))
            {
                // The Code match ignores case and trims the requested Code, so " main " matches an
                // account with Code "MAIN".
                SERAAccount account = accounts.FirstOrDefault(a => string.Equals(a.Code, accountCode.Trim(), StringComparison.OrdinalIgnoreCase));
                // With exactly one account, an unknown Code still returns that account, so a stale
                // Code on the ship request does not stop rating.
                if (account == null && accounts.Count == 1)
                {
                    // A single account is treated as the implicit default
                    return accounts[0];
                }

                if (account == null)
                {
                    error = "No SERA account with Code '" + accountCode.Trim() + "' is configured.";
                }

                return account;
            }

            // Only accounts that hold an access token qualify. Those with Authorized status come
            // first, because true sorts after false and the order is descending; ties go to the
            // lowest Id. Example: Ids 3 (Authorized) and 1 (Expiring), both with tokens, give 3;
            // if neither is Authorized, 1 wins.
            SERAAccount authorized = accounts
                .Where(m => !string.IsNullOrWhiteSpace(m.AccessToken))
                .OrderByDescending(m => m.Status == SERAAccountStatus.Active.ToString())
                .ThenBy(m => m.Id)
                .FirstOrDefault();

            if (authorized == null)
            {
                error = "No authorized SERA account is configured. Get the Endicia API access token on the Postal API Configuration screen.";
            }

            return authorized;
        }

        /// <summary>
        /// Renews the access token of the account with its refresh token.
        /// </summary>
        /// <param name="force">Renew even when the access token is not expiring</param>
        /// <returns>true when the account has a valid access token</returns>
        public static bool Renew(SERAAccount account, out string error, bool force = false)
        {
            error = null;
            SERAAccountRepository repository = new SERAAccountRepository();

            // Serialize refreshes of the same account across threads
            lock (renewLocks.GetOrAdd(account.Id, id => new object()))
            {
                // Another thread may have already refreshed the token while this thread was waiting
                if (!force && TryUseStoredToken(repository, account))
                {
                    // TryUseStoredToken has already copied the saved token into account, so the
                    // caller sees it without a network call.
                    return true;
                }

                // Three outcomes lead to the shared failure block below: no refresh token, an
                // expired refresh token, or a refused refresh call.
                if (string.IsNullOrWhiteSpace(account.RefreshToken))
                {
                    error = "No refresh token is stored for this account. Authorize the account again.";
                }
                else if (account.RefreshTokenExpiresAt.HasValue && account.RefreshTokenExpiresAt.Value <= DateTime.UtcNow)
                {
                    // The token is past its lifetime even when the current access token is valid
                    error = "The refresh token has expired. Authorize the account again.";
                }
                else
                {
                    // The lock is held during this network call, so other threads renewing the
                    // same account wait for its result.
                    EndiciaTokenResult result = CreateClient(account).RefreshToken(account.RefreshToken);
                    if (result.IsSuccess)
                    {
                        // Records refresh_token as the grant type. The refresh token in the reply
                        // replaces the stored one, or equals it when the server sent none, because
                        // RequestToken keeps the current one in that case.
                        ApplyToken(account, result.Token, "refresh_token");
                        repository.Save(account);
                        return true;
                    }

                    // The refresh token may already be rotated by another application
                    if (TryUseStoredToken(repository, account))
                    {
                        return true;
                    }

                    error = "Endicia access token could not be renewed (" + result.Error + "). Authorize the account again.";
                }

                // A token within the margin, or already past it, is marked Expiring. One still
                // valid for longer, which can happen with force, is marked Error. The account is
                // saved either way without touching its tokens.
                account.Status = (IsExpiring(account)
                    ? SERAAccountStatus.Expiring
                    : SERAAccountStatus.Error).ToString();
                account.LastError = Stamp(error);
                repository.Save(account);
                return false;
            }
        }

        /// <summary>
        /// Takes over a token that another application already saved, when it is valid
        /// </summary>
        private static bool TryUseStoredToken(SERAAccountRepository repository, SERAAccount account)
        {
            // Reads the saved copy, which may hold tokens that another thread or process wrote
            // after account was loaded.
            SERAAccount stored = repository.Get(account.Id);
            // A stored token that is itself within the renew margin is not taken over, so the
            // caller goes on to refresh.
            if (stored == null || string.IsNullOrEmpty(stored.AccessToken) || IsExpiring(stored))
            {
                return false;
            }

            // All token fields, Status and LastError are copied together, so account never mixes
            // an access token with a refresh token from a different grant.
            account.AccessToken = stored.AccessToken;
            account.RefreshToken = stored.RefreshToken;
            account.TokenType = stored.TokenType;
            account.GrantType = stored.GrantType;
            account.ExpiresIn = stored.ExpiresIn;
            account.IssuedAt = stored.IssuedAt;
            account.ExpiresAt = stored.ExpiresAt;
            account.RefreshTokenExpiresAt = stored.RefreshTokenExpiresAt;
            account.LastRefreshedAt = stored.LastRefreshedAt;
            account.Status = stored.Status;
            account.LastError = stored.LastError;
            return true;
        }

        /// <summary>
        /// Creates the OAuth client of the account
        /// </summary>
        private static EndiciaOAuth CreateClient(SERAAccount account)
        {
            // A new client per call, built from the account's own credentials. GetMode decides
            // whether it uses the test or live sign-in host.
            return new EndiciaOAuth(account.ClientId, account.ClientSecret, GetMode(account));
        }

        /// <summary>
        /// Applies a received token to the account
        /// </summary>
        private static void ApplyToken(SERAAccount account, OAuthResponse token, string grantType)
        {
            // Endicia does not return the issued time; the renewal timestamp is used
            DateTime issuedAt = token.issued_date == default ? DateTime.UtcNow : token.issued_date;
            // Example: expires_in "3600" with issuedAt 10:00:00 UTC gives ExpiresAt 11:00:00. An
            // unusable value leaves ExpiresIn null and ExpiresAt equal to issuedAt, so IsExpiring
            // treats the token as expiring at once.
            int? seconds = ParseSeconds(token.expires_in);
            int? refreshSeconds = ParseSeconds(token.refresh_token_expires_in);

            // The refresh-token expiry is recomputed only when a different refresh token arrives;
            // a refresh token kept from before keeps its original expiry. A missing refresh
            // lifetime clears the expiry, and Renew reads that as no limit.
            if (token.refresh_token != account.RefreshToken)
            {
                account.RefreshTokenExpiresAt = refreshSeconds.HasValue
                    ? issuedAt.AddSeconds(refreshSeconds.Value)
                    : (DateTime?)null;
            }

            account.AccessToken = token.access_token;
            account.RefreshToken = token.refresh_token;
            account.TokenType = token.token_type;
            account.GrantType = grantType;
            account.ExpiresIn = seconds;
            account.IssuedAt = issuedAt;
            account.ExpiresAt = seconds.HasValue ? issuedAt.AddSeconds(seconds.Value) : issuedAt;
            account.LastRefreshedAt = DateTime.UtcNow;
            account.Status = SERAAccountStatus.Active.ToString();
            account.LastError = null;
        }

        /// <summary>
        /// Sets the failure on the result
        /// </summary>
        private static ServiceResponse Fail(ServiceResponse result, string message)
        {
            result.IsSucceeded = false;
            result.Message = message;
            return result;
        }

        /// <summary>
        /// Parses the token lifetime in seconds. Endicia may return it as a decimal
        /// number; a fraction is truncated to whole seconds, and a value outside the
        /// positive integer range is rejected.
        /// </summary>
        private static int? ParseSeconds(string value)
        {
            // Uses the invariant culture, so "3599.9" parses the same under any regional settings.
            // Examples: "3599.9" gives 3599; "0" or "-5" gives null; "3e9" is at or above
            // int.MaxValue and gives null; "abc" or null gives null.
            if (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double seconds)
                && !double.IsNaN(seconds)
                && !double.IsInfinity(seconds)
                && seconds > 0
                && seconds < int.MaxValue)
            {
                // The cast truncates toward zero, dropping any fraction of a second.
                return (int)seconds;
            }

            return null;
        }

        /// <summary>
        /// Stamps the last error with the current date-time
        /// </summary>
        private static string Stamp(string error)
        {
            // The current local time in the culture's short general pattern, then the message. The
            // result is cut to its first 1000 characters, so a long server error keeps its stamp
            // but may lose its end.
            string stamped = DateTime.Now.ToString("g") + " - " + error;
            return stamped.Length <= 1000 ? stamped : stamped.Substring(0, 1000);
        }

        #endregion
    }
}
