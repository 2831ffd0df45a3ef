using System;
using System.Text.RegularExpressions;

namespace EvlaVia.Helpers
{
    public static class CountryHelper
    {
        public const string USCountryName = "United States";

        public static bool IsUSZip(string zip)
        {
            return !string.IsNullOrWhiteSpace(zip) && Regex.IsMatch(zip.Trim(), @"^\d{5}(-?\d{4})?$");
        }

        public static bool IsCanadaZip(string zip)
        {
            return !string.IsNullOrWhiteSpace(zip) && Regex.IsMatch(zip.Trim(), @"^[A-Za-z]\d[A-Za-z][ -]?\d[A-Za-z]\d$");
        }

        public static bool IsCountryUS(string country)
        {
            if (string.IsNullOrWhiteSpace(country))
                return false;
            country = country.Trim();
            return country.Equals(USCountryName, StringComparison.OrdinalIgnoreCase)
                || country.Equals("US", StringComparison.OrdinalIgnoreCase)
                || country.Equals("USA", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Puerto Rico, named so or as a United States address whose ZIP code lies in its range (006xx-009xx).
        /// </summary>
        public static bool IsCountryPR(string country, string zip)
        {
            if (!string.IsNullOrWhiteSpace(country) &&
                (country.Trim().Equals("Puerto Rico", StringComparison.OrdinalIgnoreCase) || country.Trim().Equals("PR", StringComparison.OrdinalIgnoreCase)))
                return true;
            if (!IsCountryUS(country) || !IsUSZip(zip))
                return false;
            int prefix = int.Parse(zip.Trim().Substring(0, 3));
            return prefix >= 6 && prefix <= 9;
        }
    }
}
