using System;
using System.Security.Cryptography;
using System.Text;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack
{
    /// <summary>
    /// Keeps the access token handed to an EvlaVia Pack user after a sign-in at EvlaVia Central, as an active
    /// PackUserSession holding the token's SHA-256 (found again by PackUserSessionRepository.FindActiveByTokenHash).
    /// </summary>
    public static class PackTokenService
    {
        private static readonly TimeSpan SessionLifetime = TimeSpan.FromHours(12);

        public static long GenerateAccessTokenFile(string userName, string accessToken)
        {
            DateTime now = DateTime.UtcNow;
            var session = new PackUserSession
            {
                UserName = userName,
                AccessTokenHash = HashToken(accessToken),
                AuthMethod = "EvlaViaCentral",
                ClientMachineName = Config.Pack.LoginRequest?.WorkstationIdentifier,
                LoginAt = now,
                LastActivityAt = now,
                ExpiresAt = now.Add(SessionLifetime),
                IsActive = true
            };

            return new PackUserSessionRepository().Insert(session);
        }

        public static string HashToken(string accessToken)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(accessToken));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
