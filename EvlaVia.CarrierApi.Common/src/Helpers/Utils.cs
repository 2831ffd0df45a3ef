using System;

namespace EvlaVia.CarrierApi.Common.Helpers
{
    public static class Utils
    {

        /// <summary>
        /// Converts Unix timestamp (in milliseconds since Unix epoch) to DateTime.
        /// Returns DateTime in your local system's timezone.
        /// </summary>
        /// <param name="input">String representation of Unix time.</param>
        /// <returns>DateTime object representing the converted value.</returns>
        public static DateTime ConvertUnixTimeStampToDateTime(string input)
        {
            long unixTimeStamp = long.Parse(input);
            return DateTimeOffset.FromUnixTimeMilliseconds(unixTimeStamp).LocalDateTime;
        }
    }
}
