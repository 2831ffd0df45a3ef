/*
 * Wraps a SERAAccount for display in a row, passing most fields straight through and masking the
 * client secret and both tokens. It also turns the token expiry and last refresh times into short
 * readable text. Every property reads the wrapped account on each get, so a row always shows the
 * account's current values.
 */
using EvlaVia.Configuration.Entities;
using System;

namespace EvlaVia.UI.Controls.Configuration.Carrier.USPS
{
    public class SERAAccountRow
    {
        public SERAAccountRow(SERAAccount account)
        {
            Account = account;
        }

        public SERAAccount Account { get; }

        public int Id => Account.Id;

        public string Title => Account.Title;

        public string Code => Account.Code;

        public string Mode => Account.Mode;

        public string ClientId => Account.ClientId;

        public string ClientSecret => Mask(Account.ClientSecret);

        public string GrantType => Account.GrantType;

        public string AccessToken => Mask(Account.AccessToken);

        public string RefreshToken => Mask(Account.RefreshToken);

        public string Status => Account.Status;

        public string LastError => Account.LastError;

        public string ExpiresIn
        {
            get
            {
                if (string.IsNullOrEmpty(Account.AccessToken) || !Account.ExpiresAt.HasValue)
                    return "";

                // ExpiresAt is compared with UtcNow, so it is treated as a UTC time. For example,
                // 90.2 minutes left is rounded up and shown as "91 mins", while zero or less shows
                // "Expired".
                var diffMinutes = (Account.ExpiresAt.Value - DateTime.UtcNow).TotalMinutes;
                return diffMinutes <= 0 ? "Expired" : Math.Ceiling(diffMinutes).ToString("F0") + " mins";
            }
        }

        public string LastRefreshedAt
        {
            get
            {
                if (!Account.LastRefreshedAt.HasValue)
                    return "";

                // SpecifyKind marks the stored value as UTC without shifting it, so that
                // ToLocalTime converts it. The "g" format gives the short date and short time of
                // the current culture.
                var utc = DateTime.SpecifyKind(Account.LastRefreshedAt.Value, DateTimeKind.Utc);
                return utc.ToLocalTime().ToString("g");
            }
        }

        /// <summary>
        /// Values of up to 8 characters become all asterisks. Longer values keep the first and last
        /// four characters around a fixed "****", so "abcdefghijkl" shows as "abcd****ijkl" and the
        /// hidden middle never reveals the true length.
        /// </summary>
        private static string Mask(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "";

            if (value.Length <= 8)
                return new string('*', value.Length);

            return value.Substring(0, 4) + "****" + value.Substring(value.Length - 4);
        }
    }
}
